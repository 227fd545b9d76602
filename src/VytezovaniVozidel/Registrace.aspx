<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Registrace.aspx.cs" Inherits="VytezovaniVozidel.Registrace" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <asp:Label ID="Label_info" runat="server" Text="Registrace nového uživatele" Font-Bold="True"></asp:Label><br />
    <asp:Label ID="Label_Jmeno" runat="server" Text="Jméno:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Jmeno" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_Prijmeni" runat="server" Text="Příjmení:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Prijmeni" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_Nick" runat="server" Text="Uživatelské jméno:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Nick" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_Heslo" runat="server" Text="Heslo:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Heslo" runat="server" TextMode="Password"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_kontakt" runat="server" Text="Kontakt" Font-Bold="True"></asp:Label><br />
    <asp:Label ID="Label_EMAIL" runat="server" Text="E-mail:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Email" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_Mobil" runat="server" Text="Mobil:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_Mobil" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_f" runat="server" Text="Formát:"></asp:Label>
    <asp:Label ID="Label_format" runat="server" Text="+420 123 456 789"></asp:Label><br />
    <asp:Label ID="Label1" runat="server" Text="Řidič" Font-Bold="True"></asp:Label><br />
    <asp:Label ID="Label_OPRAVNENI" runat="server" Text="Řidičské oprávnění:"></asp:Label><br />
    <dx:ASPxComboBox ID="ASPxCB_Opravneni" runat="server"></dx:ASPxComboBox><br />
    <asp:Label ID="Label_Najeto" runat="server" Text="Najeto km:"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_NajetoKM" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label_Roky" runat="server" Text="Doba řízení (roky):"></asp:Label><br />
    <dx:ASPxTextBox ID="ASPxTB_DobaRizeni" runat="server"></dx:ASPxTextBox><br />
    <asp:Label ID="Label2" runat="server"></asp:Label><br />
    <dx:ASPxButton ID="ASPxBtnRegistrovat" runat="server" Text="Registrovat" OnClick="ASPxBtnRegistrovat_Click"></dx:ASPxButton>
    <asp:Label ID="Lab_Registrace" runat="server" ForeColor="Red"></asp:Label>
</asp:Content>
