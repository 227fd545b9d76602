<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="VytezovaniVozidel.WebDefault" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGridView.v10.2" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.v10.2" Namespace="DevExpress.Web.ASPxPopupControl" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.v10.2" Namespace="DevExpress.Web.ASPxCallbackPanel" TagPrefix="dx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <dx:ASPxGridView ID="ASPxGV_Inzeraty" runat="server">
        <Columns>
            <dx:GridViewDataColumn Name="Rezervace" Caption="Rezervace" EditFormSettings-Visible="False">
                <DataItemTemplate>
                    <input type="button" value="Rezervace" onclick="DefGrid.SetFocusedRowIndex(<%# Container.VisibleIndex %>);callbackPanel.PerformCallback('');" />
                </DataItemTemplate>
            </dx:GridViewDataColumn>
            <dx:GridViewDataColumn FieldName="JMENO" Caption="Inzerent" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="UZIV_JMENO" Caption="Přezdívka" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="E_MAIL" Caption="E-mail" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="MOBIL" Caption="Mobil" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="KM" Caption="Najeto km" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="DELKA" Caption="Řídí let" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="ZNACKA" Caption="Značka" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="MODEL" Caption="Model" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="BARVA" Caption="Barva" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="HMOTNOST" Caption="Hmotnost" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="CENA" Caption="Cena" Visible="False" EditFormSettings-Visible="True" />
            <dx:GridViewDataColumn FieldName="POZNAMKA" Caption="Poznámka" Visible="False" EditFormSettings-Visible="True" />
        </Columns>
        <Templates>
            <DetailRow>
                <dx:ASPxGridView ID="ASPxGridDetail" runat="server" KeyFieldName="ID_REAKCE" OnBeforePerformDataSelect="ASPxGridDetail_BeforePerformDataSelect"
                    OnRowDeleting="ASPxGridDetail_RowDeleting">
                    <Columns>
                        <dx:GridViewDataColumn FieldName="ID_UZIVATELE" Visible="False" />
                        <dx:GridViewDataColumn FieldName="JMENO" Caption="Jméno" />
                        <dx:GridViewDataColumn FieldName="UZIV_JMENO" Caption="Přezdívka" />
                        <dx:GridViewDataColumn FieldName="POCET_MIST" Caption="Míst" />
                        <dx:GridViewDataColumn FieldName="VOLNE" Caption="Prostor" />
                        <dx:GridViewDataColumn FieldName="POZN" Caption="Poznámka" />
                        <dx:GridViewCommandColumn Caption=" ">
                            <DeleteButton Visible="True" Text="Smazat" />
                        </dx:GridViewCommandColumn>
                    </Columns>
                </dx:ASPxGridView>
            </DetailRow>
        </Templates>
    </dx:ASPxGridView>
    <dx:ASPxPopupControl ID="ASPxPopup" runat="server" OnLoad="ASPxPopup_Load">
        <dx:ASPxCallbackPanel ID="ASPxCallbackPanel" runat="server" ClientInstanceName="callbackPanel" OnCallback="callbackPanel_Callback">
            Inzerát:<br />
            <dx:ASPxTextBox ID="ASPxPOP_IDinz" runat="server"></dx:ASPxTextBox><br />
            Počet míst:<br />
            <dx:ASPxTextBox ID="ASPxPOP_PocOs" runat="server"></dx:ASPxTextBox><br />
            Prostor:<br />
            <dx:ASPxComboBox ID="ASPxPOP_VolneMisto" runat="server"></dx:ASPxComboBox><br />
            Poznámka:<br />
            <dx:ASPxMemo ID="ASPxPOP_Pozn" runat="server"></dx:ASPxMemo><br />
            <dx:ASPxButton ID="ASPxButton1" runat="server" Text="Rezervovat" OnClick="ASPxButton1_Click"></dx:ASPxButton>
            <asp:Label ID="ASPxLabRezervace" runat="server" ForeColor="Red"></asp:Label>
        </dx:ASPxCallbackPanel>
    </dx:ASPxPopupControl>
    <dx:ASPxPopupControl ID="ASPxPopupControl1" runat="server">
        <dx:ASPxCallbackPanel ID="ASPxCallbackPanel1" runat="server">
            <dx:ASPxLabel ID="ASPxLabel1" runat="server"></dx:ASPxLabel>
        </dx:ASPxCallbackPanel>
    </dx:ASPxPopupControl>
</asp:Content>
