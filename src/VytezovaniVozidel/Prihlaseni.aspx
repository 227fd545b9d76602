<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Prihlaseni.aspx.cs" Inherits="VytezovaniVozidel.Prihlaseni" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.v10.2" Namespace="DevExpress.Web.ASPxPanel" TagPrefix="dx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <dx:ASPxPanel ID="ASPxPanel1" runat="server" DefaultButton="ASPxBtnSend">
        Uživatelské jméno:<br />
        <dx:ASPxTextBox ID="ASPxTB_Nick" runat="server"></dx:ASPxTextBox><br />
        Heslo:<br />
        <dx:ASPxTextBox ID="ASPxTB_Heslo" runat="server" TextMode="Password"></dx:ASPxTextBox><br />
        <dx:ASPxButton ID="ASPxBtnSend" runat="server" Text="Přihlásit" OnClick="ASPxBtnSend_Click"></dx:ASPxButton>
        <dx:ASPxLabel ID="ASPxLabZPRAVA" runat="server" ForeColor="Red"></dx:ASPxLabel><br />
        <dx:ASPxHyperLink ID="ASPxHLregistrace" runat="server" Text="Registrace" NavigateUrl="~/Registrace.aspx"></dx:ASPxHyperLink>
    </dx:ASPxPanel>
</asp:Content>
