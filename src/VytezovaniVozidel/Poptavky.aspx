<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Poptavky.aspx.cs"
    MasterPageFile="~/MasterPage.Master" Inherits="VytezovaniVozidel.Poptavky" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2, Version=10.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"
    Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGridView.v10.2, Version=10.2.3.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a"
    Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <asp:RadioButtonList runat="server" AutoPostBack="True" RepeatDirection="Horizontal"
        ID="rdTyp_P" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
        <asp:ListItem Text="Do volného vozidla" Selected="True">
        </asp:ListItem>
        <asp:ListItem Text="Do volného místa">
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
                <asp:Label ID="LabelOdkudP" runat="server" Text="&#10;Odkud:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Odkud_P" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelPresP" runat="server" Text="&#10;Přes*:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Pres_P" runat="server" Width="160px" MaxLength="20">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br /><br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell HorizontalAlign="Center">
                <asp:Label ID="LabelKamP" runat="server" Text="Kam:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_Kam_P" runat="server" Width="160px" MaxLength="20">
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
                <asp:Label ID="LabelDatumCas_P" runat="server" Text="&#10;Datum a čas:" CssClass="Label"></asp:Label><br />
                <dx:ASPxDateEdit ID="ASPxDE_VlozDatum_P" runat="server" Width="195px" MaxLength="30">
                    <CalendarProperties ShowToday="False">
                    </CalendarProperties>
                </dx:ASPxDateEdit><br />
                <br />
            </asp:TableCell>
        </asp:TableRow>
        <asp:TableRow>
            <asp:TableCell>
                <asp:Label ID="LabelCena" runat="server" Text="&#10;Cena:" CssClass="Label"></asp:Label>
                <br />
                <asp:TextBox ID="TB_Cena" runat="server" BackColor="#EDEDED" MaxLength="20" Width="160px"></asp:TextBox>
                <asp:Label ID="LabelKc" runat="server" Text="Kč" CssClass="Label"></asp:Label>
                <br /><br />
                <asp:Label ID="LabelPocetOsob_P" runat="server" Text="&#10;Počet osob" CssClass="Label"></asp:Label><br />
                <asp:TextBox ID="TB_PocetOsob_P" runat="server" Width="160px" MaxLength="20" BackColor="#EDEDED">
                </asp:TextBox>
                <br />
                <asp:Label ID="LabelVolno_P" runat="server" Text="&#10;Volno od:" CssClass="Label" Visible="False"></asp:Label><br />
                <dx:ASPxDropDownEdit ID="ASPxDDE_volno_P" runat="server" Width="130px" MaxLength="20" Visible="False">
                    <DropDownWindowStyle BackColor="#EDEDED" />
                </dx:ASPxDropDownEdit><br /><br />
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
                <asp:Button ID="Button_Vlozit" runat="server" 
                    BorderStyle="Outset"
                    Text="Vložit" CssClass="Control_fixedsiz_not_absol" Width="80" />
            </asp:TableCell>
        </asp:TableRow>
    </asp:Table>
</asp:Content>
