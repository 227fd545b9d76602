/*
 * Shows vehicles in a DevExpress grid whose data and lookup lists come from SqlDataSource controls
 * declared on the page. Page_Load copies DB.userID into session on each request and, on the first
 * request only, sets grid options and adds the columns. The three button handlers act on the
 * grid's focused row or start a new one, leaving the actual reads and writes to the grid and its
 * data source.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

namespace VytezovaniVozidel
{
    public class Vozidla : System.Web.UI.Page
    {
        protected DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridVozidla;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnEdit;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnInsert;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnDelete;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabVozidla;
        protected System.Web.UI.WebControls.SqlDataSource SqlDS_Vozidla;
        protected System.Web.UI.WebControls.SqlDataSource SqlDSznacka;
        protected System.Web.UI.WebControls.SqlDataSource SqlDStyp;
        protected System.Web.UI.WebControls.SqlDataSource SqlDSbarva;
        protected System.Web.UI.WebControls.SqlDataSource SqlDShmotnost;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Written before the first-request check, so postbacks also refresh the session value
            // from DB.userID.
            Session["loged_IDuser"] = DB.userID;
            if (!IsPostBack)
            {
                this.SetInitGrid(ASPxGridVozidla);
                AddColumns(ASPxGridVozidla);

            }
        }
        private void SetInitGrid(ASPxGridView G) //Metoda pro nastavení initu grid tabulky
        {
            G.SettingsEditing.Mode = GridViewEditingMode.PopupEditForm;
            G.AutoGenerateColumns = false;
            // ID_VOZIDLO identifies rows for StartEdit and DeleteRow in the button handlers; edits
            // open as a 500-pixel-wide popup form.
            G.KeyFieldName = "ID_VOZIDLO";
            G.SettingsBehavior.AllowFocusedRow = true;
            G.ClientInstanceName = "grid";
            G.SettingsPager.PageSize = 20;
            G.SettingsEditing.PopupEditFormWidth = 500;
            G.SettingsText.Title = "Vozidla";
            G.SettingsLoadingPanel.Text = "Načítá se...";
        }
        private void AddColumns(ASPxGridView G) //Metoda pro vytváření sloupců gridviews temabulky
        {
            //Značky vozidel
            GridViewDataComboBoxColumn dkz = new GridViewDataComboBoxColumn();
            dkz.FieldName = "ID_ZNACKA";
            dkz.Caption = "Značka";
            dkz.Width = 120;
            // Lookup columns find their lists through DataSourceID, the ID of a SqlDataSource on
            // this page, so renaming one of those controls breaks its column. The grid value in
            // ID_ZNACKA is matched against ID_ZNACKY of the brand list to show ZNACKA.
            dkz.PropertiesComboBox.DataSourceID = "SqlDSznacka";
            dkz.PropertiesComboBox.TextField = "ZNACKA";
            dkz.PropertiesComboBox.ValueField = "ID_ZNACKY";
            dkz.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            G.Columns.Add(dkz);
            //Model
            GridViewDataColumn mod = new GridViewDataColumn("MODEL", "Model");
            mod.Width = 100;
            G.Columns.Add(mod);
            //Typ Vozidla
            GridViewDataComboBoxColumn dkt = new GridViewDataComboBoxColumn();
            dkt.FieldName = "ID_TYP";
            dkt.Caption = "Typ";
            dkt.Width = 120;
            dkt.PropertiesComboBox.DataSourceID = "SqlDStyp";
            dkt.PropertiesComboBox.TextField = "TYP";
            dkt.PropertiesComboBox.ValueField = "ID_TYP";
            G.Columns.Add(dkt);
            //Typ hmotnosti
            GridViewDataComboBoxColumn dkh = new GridViewDataComboBoxColumn();
            dkh.FieldName = "ID_TYPHMOTNOST";
            dkh.Caption = "Hmotnost";
            dkh.Width = 120;
            dkh.PropertiesComboBox.DataSourceID = "SqlDShmotnost";
            dkh.PropertiesComboBox.TextField = "HMOTNOST";
            dkh.PropertiesComboBox.ValueField = "ID_TYPHMOTNOST";
            G.Columns.Add(dkh);
            //Barva
            GridViewDataComboBoxColumn dkb = new GridViewDataComboBoxColumn();
            dkb.FieldName = "ID_BARVY";
            dkb.Caption = "Barva";
            dkb.Width = 120;
            dkb.PropertiesComboBox.DataSourceID = "SqlDSbarva";
            dkb.PropertiesComboBox.TextField = "BARVA";
            dkb.PropertiesComboBox.ValueField = "ID_BARVY";
            // Only the brand and colour combos filter by contained text; type and weight keep the
            // combo's default filtering mode.
            dkb.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            G.Columns.Add(dkb);
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            // Opens the popup edit form on the focused row, so a row has to be focused first.
            ASPxGridVozidla.StartEdit(ASPxGridVozidla.FocusedRowIndex);
        }

        protected void ASPxBtnInsert_Click(object sender, EventArgs e)
        {
            // Opens the popup form for a new row, which the grid saves through its data source.
            ASPxGridVozidla.AddNewRow();
        }

        protected void ASPxBtnDelete_Click(object sender, EventArgs e)
        {
            // Deletes the focused row at once, with no confirmation step in this handler.
            ASPxGridVozidla.DeleteRow(ASPxGridVozidla.FocusedRowIndex);
        }
    }
}
