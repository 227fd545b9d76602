<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" AutoEventWireup="true" CodeBehind="Vozidla.aspx.cs" Inherits="VytezovaniVozidel.Vozidla" %>

<%@ Register Assembly="DevExpress.Web.ASPxEditors.v10.2" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dx" %>
<%@ Register Assembly="DevExpress.Web.ASPxGridView.v10.2" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="DefaultDomu" runat="server">
    <dx:ASPxLabel ID="ASPxLabVozidla" runat="server" Text="Moje vozidla" Font-Bold="True"></dx:ASPxLabel>
    <dx:ASPxGridView ID="ASPxGridVozidla" runat="server" DataSourceID="SqlDS_Vozidla">
    </dx:ASPxGridView>
    <dx:ASPxButton ID="ASPxBtnEdit" runat="server" Text="Upravit" OnClick="ASPxButton1_Click"></dx:ASPxButton>
    <dx:ASPxButton ID="ASPxBtnInsert" runat="server" Text="Přidat" OnClick="ASPxBtnInsert_Click"></dx:ASPxButton>
    <dx:ASPxButton ID="ASPxBtnDelete" runat="server" Text="Smazat" OnClick="ASPxBtnDelete_Click"></dx:ASPxButton>
    <asp:SqlDataSource ID="SqlDS_Vozidla" runat="server" ConnectionString="<%$ ConnectionStrings:Oracle %>" ProviderName="System.Data.OracleClient"
        SelectCommand="SELECT * FROM A_VOZIDLA WHERE ID_UZIVATELE = :ID_UZIVATELE ORDER BY ID_VOZIDLO"
        InsertCommand="INSERT INTO A_VOZIDLA (ID_UZIVATELE, ID_ZNACKA, MODEL, ID_TYP, ID_TYPHMOTNOST, ID_BARVY) VALUES (:ID_UZIVATELE, :ID_ZNACKA, :MODEL, :ID_TYP, :ID_TYPHMOTNOST, :ID_BARVY)"
        UpdateCommand="UPDATE A_VOZIDLA SET ID_ZNACKA = :ID_ZNACKA, MODEL = :MODEL, ID_TYP = :ID_TYP, ID_TYPHMOTNOST = :ID_TYPHMOTNOST, ID_BARVY = :ID_BARVY WHERE ID_VOZIDLO = :ID_VOZIDLO"
        DeleteCommand="DELETE FROM A_VOZIDLA WHERE ID_VOZIDLO = :ID_VOZIDLO">
        <SelectParameters>
            <asp:SessionParameter Name="ID_UZIVATELE" SessionField="loged_IDuser" />
        </SelectParameters>
        <InsertParameters>
            <asp:SessionParameter Name="ID_UZIVATELE" SessionField="loged_IDuser" />
        </InsertParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDSznacka" runat="server" ConnectionString="<%$ ConnectionStrings:Oracle %>" ProviderName="System.Data.OracleClient"
        SelectCommand="SELECT ID_ZNACKY, ZNACKA FROM A_ZNACKY ORDER BY ZNACKA"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDStyp" runat="server" ConnectionString="<%$ ConnectionStrings:Oracle %>" ProviderName="System.Data.OracleClient"
        SelectCommand="SELECT ID_TYP, TYP FROM A_TYP ORDER BY TYP"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDSbarva" runat="server" ConnectionString="<%$ ConnectionStrings:Oracle %>" ProviderName="System.Data.OracleClient"
        SelectCommand="SELECT ID_BARVY, BARVA FROM A_BARVY ORDER BY BARVA"></asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDShmotnost" runat="server" ConnectionString="<%$ ConnectionStrings:Oracle %>" ProviderName="System.Data.OracleClient"
        SelectCommand="SELECT ID_TYPHMOTNOST, HMOTNOST FROM A_TYP_HMOTNOST ORDER BY ID_TYPHMOTNOST"></asp:SqlDataSource>
</asp:Content>
