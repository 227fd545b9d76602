<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Inzeraty.aspx.cs" Inherits="VytezovaniVozidel.Inzeraty" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGridView.v10.2" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.v10.2" Namespace="DevExpress.Web.ASPxTabControl" TagPrefix="dx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <dx:ASPxGridView ID="ASPxGV_Inzeraty" runat="server" OnFocusedRowChanged="ASPxGVinzeraty_FocusedRowChanged">
        <Columns>
            <dx:GridViewDataColumn FieldName="NAZEV_INZERATU" Caption="Typ" />
            <dx:GridViewDataColumn FieldName="DOPRAVA" Caption="Doprava" />
            <dx:GridViewDataDateColumn FieldName="DATUM" Caption="Datum" PropertiesDateEdit-DisplayFormatString="dd.MM.yyyy HH:mm" />
            <dx:GridViewDataColumn FieldName="ODKUD" Caption="Odkud" />
            <dx:GridViewDataColumn FieldName="PRES" Caption="Přes" />
            <dx:GridViewDataColumn FieldName="KAM" Caption="Kam" />
            <dx:GridViewDataColumn FieldName="ZNACKA" Caption="Vozidlo" />
            <dx:GridViewDataColumn FieldName="CENA" Caption="Cena" />
            <dx:GridViewDataColumn FieldName="POCETOSOB" Caption="Osob" />
            <dx:GridViewDataColumn FieldName="VOLNE" Caption="Prostor" />
            <dx:GridViewDataColumn FieldName="POCET" Caption="Reakcí" />
            <dx:GridViewDataColumn FieldName="POZNAMKA" Caption="Poznámka" />
        </Columns>
        <Templates>
            <DetailRow>
                <dx:ASPxGridView ID="ASPxGV_DetailInz" runat="server" KeyFieldName="ID_REAKCE" OnBeforePerformDataSelect="ASPxGV_DetailInz_BeforePerformDataSelect">
                    <Columns>
                        <dx:GridViewDataColumn FieldName="JMENO" Caption="Jméno" />
                        <dx:GridViewDataColumn FieldName="UZIV_JMENO" Caption="Přezdívka" />
                        <dx:GridViewDataColumn FieldName="E_MAIL" Caption="E-mail" />
                        <dx:GridViewDataColumn FieldName="MOBIL" Caption="Mobil" />
                        <dx:GridViewDataColumn FieldName="POCET_MIST" Caption="Míst" />
                        <dx:GridViewDataColumn FieldName="VOLNE" Caption="Prostor" />
                        <dx:GridViewDataColumn FieldName="POZN" Caption="Poznámka" />
                    </Columns>
                </dx:ASPxGridView>
            </DetailRow>
        </Templates>
    </dx:ASPxGridView>
    <br />
    <dx:ASPxTabControl ID="ASPxTC_InzeratyVyber" runat="server">
        <Tabs>
            <dx:Tab Text="Nabídka osobní" />
            <dx:Tab Text="Nabídka nákladní" />
            <dx:Tab Text="Poptávka osobní" />
            <dx:Tab Text="Poptávka nákladní" />
        </Tabs>
        <ClientSideEvents ActiveTabChanged="function(s, e) { document.getElementById('ASPxLabTab').value = e.tab.index; }" />
    </dx:ASPxTabControl>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="LabelTrasa" runat="server" Text="Trasa" Font-Bold="True"></asp:Label><br />
        <dx:ASPxLabel ID="LabelOdkud" runat="server" Text="Odkud:"></dx:ASPxLabel>
        <dx:ASPxComboBox ID="ASPxCB_Odkud" runat="server"></dx:ASPxComboBox>
        <dx:ASPxLabel ID="LabelPres" runat="server" Text="Přes:"></dx:ASPxLabel>
        <dx:ASPxComboBox ID="ASPxCB_Pres" runat="server"></dx:ASPxComboBox>
        <dx:ASPxLabel ID="LabelKam" runat="server" Text="Kam:"></dx:ASPxLabel>
        <dx:ASPxComboBox ID="ASPxCB_Kam" runat="server"></dx:ASPxComboBox><br />
        <dx:ASPxLabel ID="LabelDatumCas" runat="server" Text="Datum a čas (rrrr-mm-dd hh:mm):"></dx:ASPxLabel>
        <dx:ASPxTimeEdit ID="ASPxTE_Datum" runat="server"></dx:ASPxTimeEdit>
        <dx:ASPxTextBox ID="ASPxLabTab" runat="server" ClientIDMode="Static" Width="20px"></dx:ASPxTextBox><br />
        <asp:Label ID="LabelPodrobnosti" runat="server" Text="Podrobnosti" Font-Bold="True"></asp:Label><br />
        <dx:ASPxLabel ID="LabelVozidlo" runat="server" Text="Vozidlo:"></dx:ASPxLabel>
        <dx:ASPxComboBox ID="ASPxCB_Vozidlo" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ASPxCB_Vozidlo_SelectedIndexChanged"></dx:ASPxComboBox>
        <dx:ASPxLabel ID="LabModel" runat="server" Text="Model:"></dx:ASPxLabel>
        <dx:ASPxLabel ID="ASPxLabModel" runat="server"></dx:ASPxLabel>
        <dx:ASPxLabel ID="LabHmotnost" runat="server" Text="Hmotnost:"></dx:ASPxLabel>
        <dx:ASPxLabel ID="ASPxLabKatHmot" runat="server"></dx:ASPxLabel>
        <dx:ASPxLabel ID="LabTyp" runat="server" Text="Typ:"></dx:ASPxLabel>
        <dx:ASPxLabel ID="ASPxLabTyp" runat="server"></dx:ASPxLabel><br />
        <dx:ASPxLabel ID="LabelCena" runat="server" Text="Cena:"></dx:ASPxLabel>
        <dx:ASPxTextBox ID="ASPxTB_Cena" runat="server"></dx:ASPxTextBox>
        <dx:ASPxLabel ID="ASPxLabelPocetOsob" runat="server" Text="Počet osob:"></dx:ASPxLabel>
        <dx:ASPxTextBox ID="ASPxTB_PocetOsob" runat="server"></dx:ASPxTextBox>
        <dx:ASPxLabel ID="ASPxLabelVolno" runat="server" Text="Volné místo:"></dx:ASPxLabel>
        <dx:ASPxComboBox ID="ASPxCB_VolneMisto" runat="server"></dx:ASPxComboBox><br />
        <dx:ASPxLabel ID="LabelPoznamka" runat="server" Text="Poznámka:"></dx:ASPxLabel><br />
        <dx:ASPxMemo ID="ASPxTB_Poznamka" runat="server"></dx:ASPxMemo>
    </asp:Panel>
    <dx:ASPxButton ID="ASPxBtnAdd" runat="server" Text="Nový" OnClientClick="document.cookie = 'statusinsert=INSERT';"></dx:ASPxButton>
    <dx:ASPxButton ID="ASPxBtnUlozit" runat="server" Text="Uložit" OnClick="ASPxBtnUlozit_Click"></dx:ASPxButton>
    <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Smazat" OnClick="ASPxButton1_Click"></dx:ASPxButton>
    <dx:ASPxTimeEdit ID="ASPxTE_DatumPOM" runat="server" Visible="False"></dx:ASPxTimeEdit>
    <asp:Label ID="ASPxLabInzeraty" runat="server"></asp:Label>
</asp:Content>
