<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master"
    AutoEventWireup="true" CodeBehind="Nabidky.aspx.cs" Inherits="VytezovaniVozidel.Nabidky" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors"
    TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGridView.v10.2" Namespace="DevExpress.Web.ASPxGridView"
    TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <asp:RadioButtonList runat="server" AutoPostBack="True" RepeatDirection="Horizontal"
        ID="rdTyp" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
        <asp:ListItem Text="Do volného místa" Selected="True">
        </asp:ListItem>
        <asp:ListItem Text="Do volného vozidla">
        </asp:ListItem>
    </asp:RadioButtonList>
    <asp:Table ID="SilniceTable" runat="server" CssClass="TableView">
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Left">
                <asp:Label ID="LabelTrasa" runat="server" Text="Trasa:" CssClass="Label"></asp:Label>
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelOdkud" runat="server" Text="&#10;Odkud:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Odkud" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelPres" runat="server" Text="&#10;Přes*:" CssClass="Label" Visible="False"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Pres" runat="server" Width="160px" MaxLength="20"
                     Visible="False">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br /><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelKam" runat="server" Text="Kam:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Kam" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br /><br /><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Left">
                <asp:Label ID="LabelPodrobnosti" runat="server" Text="Podrobnosti:" CssClass="Label"></asp:Label>
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelDatumCas" runat="server" Text="&#10;Datum a čas:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDateEdit ID="ASPxDE_VlozDatum" runat="server" Width="195px" MaxLength="20">
                     <CalendarProperties ShowToday="False" ShowClearButton="False">                         
                    </CalendarProperties>
                </dx:ASPxDateEdit>
                <br />
                <asp:Label ID="LabelOpakovat" runat="server" Text="&#10;Opakovat každý týden" CssClass="Label"></asp:Label><br />
                <asp:CheckBox ID="CheckBox_Opakovat"  CssClass ="Label_green" Text="(zde pro NE)" runat="server" /><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelVozidlo" runat="server" Text="&#10;Vozidlo:" CssClass="Label" Visible="False"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_VozidloHm" runat="server" Width="160px" MaxLength="20"  Visible="False">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit>
                <br />
                <asp:Label ID="LabelTyp" runat="server" Text="&#10;Typ nákladního:" CssClass="Label"></asp:Label>
                <br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_TypNakladni" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit>
                <br />
                <asp:Label ID="LabelZnacka" runat="server" Text="&#10;Značka:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Znacka" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit>
                <br />
                <asp:Label ID="LabelModel" runat="server" Text="&#10;Model:" CssClass="Label"></asp:Label><br />
                <asp:TextBox ID="TB_Model" runat="server" Width="160px" MaxLength="20" BackColor="#EDEDED"></asp:TextBox>
                <br />
                <asp:Label ID="LabelCena" runat="server" Text="&#10;Cena:" CssClass="Label"></asp:Label>
                <br />
                <asp:TextBox ID="TB_Cena" runat="server" BackColor="#EDEDED" MaxLength="20" Width="160px"></asp:TextBox>
                <asp:Label ID="LabelKc" runat="server" Text="Kč" CssClass="Label"></asp:Label><br />
                <asp:Label ID="LabelPocetOsob" runat="server" Text="&#10;Počet osob:" CssClass="Label"></asp:Label><br />
                <asp:TextBox ID="TB_PocetOsob" runat="server" Width="160px" MaxLength="20" BackColor="#EDEDED">
                </asp:TextBox>
                <br />
                <asp:Label ID="LabelVolno" runat="server" Text="&#10;Volno od:" CssClass="Label" Visible="False"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_volno" runat="server" Width="130px" MaxLength="20" Visible="False">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br /><br /><br /><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelPoznamka" runat="server" Text="Poznámky" CssClass="Label"></asp:Label><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="Label_povinna" Font-Italic="True" Font-Size="Smaller" 
                    runat="server" Text="* Povinná pole" CssClass="redtext"></asp:Label><br />
                <br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell VerticalAlign="Bottom" HorizontalAlign="Center">
                <asp:Button ID="Button_Vlozit" runat="server" BorderStyle="Outset"
                    Text="Vložit" CssClass="Control_fixedsiz_not_absol" Width="80" />
            </asp:TableCell>
        </asp:TableRow>
    </asp:Table>
</asp:Content>
