/*
 * Lists ride offers in a DevExpress grid, shows each offer's reactions in a detail grid, and
 * records reservations made through a popup. Page_Load fetches the offers table on every request
 * and binds it, but applies grid settings and columns only on the first request. The callback
 * panel handler copies the focused row's ID_INZERATU into a popup text box. The reservation button
 * then reads that box and the popup editors, checks two capacity figures from DB.I and inserts the
 * reservation. The detail grid loads reactions for its master row and deletes a reaction only when
 * the row's first value matches DB.userID.
 */
using DevExpress.Web;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace VytezovaniVozidel
{
    public class WebDefault : System.Web.UI.Page
    {
        protected DevExpress.Web.ASPxGridView.ASPxGridView ASPxGV_Inzeraty;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl ASPxPopup;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel ASPxCallbackPanel;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxPOP_PocOs;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox ASPxPOP_VolneMisto;
        protected DevExpress.Web.ASPxEditors.ASPxMemo ASPxPOP_Pozn;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxPOP_IDinz;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxButton1;
        protected System.Web.UI.WebControls.Label ASPxLabRezervace;
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl ASPxPopupControl1;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel ASPxCallbackPanel1;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel1;

        /// <summary>
        /// Filled anew in every Page_Load because page instances do not survive between requests;
        /// SetColumns declares its own local dt, so the lookup tables there never touch this field.
        /// </summary>
        private DataTable dt = null; //Data s inzeráty

        public MasterPage Master
        {
            get
            {
                return (MasterPage)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            dt = DB.I.DT_INZERATY();
            // The grid control of the current page instance is handed to DB.I on every request,
            // postbacks included.
            DB.I.Grid_Inzeraty = ASPxGV_Inzeraty;

            // Settings and dynamically added columns are applied only on the first request; on
            // postbacks the grid works with the state it restored, and calling SetColumns again
            // would add every column a second time.
            if (!IsPostBack)
            {
                this.GridInit(ASPxGV_Inzeraty);  // metoda pro nastavení datasource v gridu
                this.SetColumns(ASPxGV_Inzeraty); //Metoda pro vytváření sloupců a jejich dat
            }

            //Připojení k databázi
            ASPxGV_Inzeraty.DataSource = dt;
            // Binding runs on every request because the DataTable is not kept between requests;
            // handlers that read grid rows, such as callbackPanel_Callback, run after Page_Load
            // and rely on this binding.
            ASPxGV_Inzeraty.DataBind();
            ASPxGV_Inzeraty.Focus();
        }

        //Metoda pro inicializaci prvního gridu
        private void GridInit(ASPxGridView G)
        {
            // Columns come from SetColumns, so automatic generation is off; KeyFieldName
            // ID_INZERATU is the value GetMasterRowKeyValue later hands to the detail grid.
            G.AutoGenerateColumns = false;
            G.KeyFieldName = "ID_INZERATU";
            G.SettingsCustomizationWindow.Enabled = true;
            G.SettingsDetail.ShowDetailRow = true;
            G.SettingsPager.NumericButtonCount = 5;
            G.SettingsPager.PageSize = 10;
            // With only one detail row open at a time, Session["ID_INZERATU"] written by the
            // detail grid matches the offer whose detail was loaded last.
            G.SettingsDetail.AllowOnlyOneMasterRowExpanded = true;
            G.SettingsBehavior.AllowFocusedRow = true;
            G.ClientInstanceName = "DefGrid";            
            G.Settings.GridLines = System.Web.UI.WebControls.GridLines.Vertical;
            G.Settings.ShowFilterRow = true;
            G.Settings.ShowTitlePanel = true;
            G.SettingsText.Title = "Inzeráty";
            G.AccessKey = "G";
            G.KeyboardSupport = true;
            G.SettingsLoadingPanel.Text = "Načítá se...";
            // The popup edit form serves as a detail view: the update button text is blanked,
            // cancel reads Zpět, and all columns added by SetColumns are hidden from the form.
            G.SettingsText.CommandUpdate = " ";
            G.SettingsText.CommandCancel = "Zpět";
            G.SettingsText.PopupEditFormCaption = "Detail";
            G.SettingsEditing.Mode = GridViewEditingMode.PopupEditForm;
            G.SettingsEditing.PopupEditFormWidth = 400;
            // A column named Rezervace has to exist when this runs, since the indexer result is
            // used directly and SetColumns has not yet added its columns.
            G.Columns["Rezervace"].Visible = false;
            G.Settings.ShowFilterBar = GridViewStatusBarMode.Auto; // filtr    
            G.Settings.ShowFilterRow =true;
            G.SettingsText.FilterBarCreateFilter = "Vytvořit vlastní filtr";
            G.SettingsText.FilterBarClear = "Vymazat";
        }

        //Metoda pro vytváření sloupců a jejich dat
        private void SetColumns(ASPxGridView G)
        {
            //Typ inzérátu  -----------------------------------------------------
            GridViewDataComboBoxColumn col = new GridViewDataComboBoxColumn();
            col.FieldName = "NAZEV_INZERATU";
            col.Caption = "Typ";
            col.Width = 72;
            col.VisibleIndex = 0;
            // Each lookup table gets one extra row whose first column is an empty string, giving
            // the filter combo a blank entry; the combo reads NAZEV_INZERATU, so the blank appears
            // as intended only while that is the table's first column.
            DataTable dt = DB.I.DT_TypInzeratu();          // add empty value
            dt.Rows.Add(new object[] { "" });
            col.PropertiesComboBox.DataSource = dt;
            col.PropertiesComboBox.TextField = "NAZEV_INZERATU";
            col.PropertiesComboBox.ValueField = "NAZEV_INZERATU";
            // Typing in the combo narrows the list to items containing the typed text anywhere,
            // not only at the start.
            col.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(col);
            //Doprava -------------------------------------------------------------------
            col = new GridViewDataComboBoxColumn();
            col.FieldName = "DOPRAVA";
            col.Caption = "Doprava";
            col.VisibleIndex = 1;
            col.Width = 72;
            DataTable dtDoprava = DB.I.DT_TypDopravy();     // add empty value
            dtDoprava.Rows.Add(new object[] { "" });
            col.PropertiesComboBox.DataSource = dtDoprava;
            col.PropertiesComboBox.TextField = "DOPRAVA";
            col.PropertiesComboBox.ValueField = "DOPRAVA";
            col.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(col);
            //Datum ---------------------------------------------------------------------
            GridViewDataDateColumn dt_col = new GridViewDataDateColumn();
            dt_col.FieldName = "DATUM";
            dt_col.Caption = "Datum";
            dt_col.Width = 60;
            dt_col.VisibleIndex = 2;
            dt_col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            dt_col.PropertiesDateEdit.EditFormat = DevExpress.Web.ASPxEditors.EditFormat.DateTime;
            // Editing allows date and time, and the display shows two-digit day, month, hour and
            // minute with a four-digit year.
            dt_col.PropertiesDateEdit.DisplayFormatString = "dd.MM.yyyy HH:mm";
            G.Columns.Add(dt_col);
            //Odkud ---------------------------------------------------------------------
            GridViewDataColumn od_col = new GridViewDataColumn("ODKUD", "Odkud");
            od_col.Width = 120;
            od_col.VisibleIndex = 3;
            od_col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(od_col);
            //Přes ----------------------------------------------------------------------
            GridViewDataColumn pres_col = new GridViewDataColumn("PRES", "Přes");
            pres_col.Width = 120;
            pres_col.VisibleIndex = 4;
            pres_col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(pres_col);
            //Kam -----------------------------------------------------------------------
            GridViewDataColumn kam = new GridViewDataColumn("KAM", "Kam");
            kam.Width = 120;
            kam.VisibleIndex = 5;
            kam.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(kam);
            //Počet lidí ----------------------------------------------------------------
            GridViewDataColumn POCETOSOB = new GridViewDataColumn("POCETOSOB", "Míst");
            POCETOSOB.VisibleIndex = 6;
            POCETOSOB.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(POCETOSOB);            
            //Zbývá v počtu lidí --------------------------------------------------------
            GridViewDataColumn zbyvaPocetlidi = new GridViewDataColumn("ZBYVA", "Zbýva");
            zbyvaPocetlidi.VisibleIndex = 7;
            zbyvaPocetlidi.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(zbyvaPocetlidi);
            //Volné místo -------------------------------------------------------------------
            col = new GridViewDataComboBoxColumn();
            col.FieldName = "VOLNE";
            col.Caption = "Prostor";
            col.VisibleIndex = 8;
            DataTable dtVol = DB.I.DT_VOLNE();     // add empty value
            dtVol.Rows.Add(new object[] { "" });
            col.PropertiesComboBox.DataSource = dtVol;
            col.PropertiesComboBox.TextField = "VOLNE";
            col.PropertiesComboBox.ValueField = "VOLNE";
            col.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(col);
            //TYP -------------------------------------------------------------------------
            col = new GridViewDataComboBoxColumn();
            col.FieldName = "TYP";
            col.Caption = "Typ Vozidla";
            col.Width = 70;          
            DataTable vypis = DB.I.DT_TypVozu();     // add empty value
            vypis.Rows.Add(new object[] { "" });
            col.PropertiesComboBox.DataSource = vypis;
            col.PropertiesComboBox.TextField = "TYP";
            col.PropertiesComboBox.ValueField = "TYP";
            col.PropertiesComboBox.IncrementalFilteringMode = IncrementalFilteringMode.Contains;
            col.EditFormSettings.Visible = DevExpress.Utils.DefaultBoolean.False;
            G.Columns.Add(col);
            
            //Detaily ----------------------------------------------------------------------
            GridViewCommandColumn DetGrid_Col = new GridViewCommandColumn("Detail");
            DetGrid_Col.EditButton.Visible = true;
            DetGrid_Col.EditButton.Text = "+";
            G.Columns.Add(DetGrid_Col);
        }
        /// <summary>
        /// Reads the focused row of the master grid, already rebound in this request's Page_Load,
        /// and copies its ID_INZERATU into ASPxPOP_IDinz; ASPxButton1_Click later uses that box as
        /// the offer to reserve, so a row must be focused before the callback.
        /// </summary>
        protected void callbackPanel_Callback(object sender, CallbackEventArgsBase e) //Metoda komunikace mezi uživatelem a gridem při rezervaci tlačítkem pro výběr inzerátu
        {
            DataRow zaznam = this.ASPxGV_Inzeraty.GetDataRow(this.ASPxGV_Inzeraty.FocusedRowIndex);
            ASPxPOP_IDinz.Text = zaznam["ID_INZERATU"].ToString();
        }
        /// <summary>
        /// Binds the space combo to DT_VOLNE_MISTO, showing VOLNE and keeping ID_VOLNEMISTO as the
        /// value that ASPxButton1_Click passes to DT_VOLNE_ID and INSERT_REZERVACE; on the first
        /// request it also blanks the message label and the inputs.
        /// </summary>
        protected void ASPxPopup_Load(object sender, EventArgs e) //Metoda pro vyvrátění popup okna při stisknutí tlačítka rezervace
        {
            if (!IsPostBack)
            {
                ASPxPOP_VolneMisto.DataSource = DB.I.DT_VOLNE_MISTO();
                ASPxPOP_VolneMisto.TextField = "VOLNE";
                ASPxPOP_VolneMisto.ValueField = "ID_VOLNEMISTO";
                ASPxPOP_VolneMisto.DataBind();
                //Vyčištění Item controls
                ASPxLabRezervace.Text = string.Empty;
                ASPxPOP_VolneMisto.Text = string.Empty;
                ASPxPOP_PocOs.Text = string.Empty;
                ASPxPOP_Pozn.Text = string.Empty;            
            }
        }
        protected void ASPxButton1_Click(object sender, EventArgs e) // Metoda pro tlačítko rezervace, která provede zápis rezervace do databáze
        {
            //Metoda pro kontrolu případného vytížení
            int pocetlidi = Convert.ToInt32(ASPxPOP_PocOs.Value);
            // Convert.ToInt32 gives 0 for a null box value and throws for text that is not a whole
            // number; both reservation counts are looked up for the offer held in ASPxPOP_IDinz,
            // and DT_VOLNE_ID gives the figure for the selected space item.
            int PocetRezer = DB.I.PocetRezervaci(ASPxPOP_IDinz.Value);
            object volneMisto= Convert.ToInt32(ASPxPOP_VolneMisto.Value);
            double volneMistoNakladni = DB.I.DT_VOLNE_ID(ASPxPOP_VolneMisto.Value);
            double PocetRezerNakladni = DB.I.PocetRezervaciNakladni(ASPxPOP_IDinz.Value);
            //Volná místa
            if (PocetRezer < pocetlidi)
            {
                // Example: if PocetRezervaci returns 2 and 3 people are entered, 2 < 3 so this
                // message is shown and nothing is inserted.
                ASPxLabRezervace.Text = "Pozor! Není dostatek volných míst!";
            }                      
            else if (PocetRezerNakladni < volneMistoNakladni) // Nákladní prostor
            {
                // Reached only when the seat check passed; if PocetRezervaciNakladni returns 1.5
                // and DT_VOLNE_ID returns 2, this message is shown and nothing is inserted.
                ASPxLabRezervace.Text = "Pozor! Není dostatek volného prostoru!";
            }            
            else
            {
                // The raw editor values, not the converted numbers, go to INSERT_REZERVACE; its
                // boolean result only chooses the message text.
                bool OK = DB.I.INSERT_REZERVACE(ASPxPOP_IDinz.Value, ASPxPOP_PocOs.Value, ASPxPOP_VolneMisto.Value, ASPxPOP_Pozn.Value);
                if (OK == true)
                {
                    ASPxLabRezervace.Text = "Rezervace byla úspěšná";
                }
                else
                {
                    ASPxLabRezervace.Text = "Rezervace nebyla úspěšná";
                }

                //Update hlavního  - activního gridu s inzeráty
                ASPxGV_Inzeraty.DataSource = DB.I.DT_INZERATY();
                // Page_Load bound the grid before this click handler ran, so the offers are
                // fetched and bound again to reflect the insert attempt; when a check fails, no
                // rebind happens.
                ASPxGV_Inzeraty.DataBind();        
            }
        }
        /// <summary>
        /// Runs for each detail grid before it loads data: the master row's key, an ID_INZERATU
        /// value, is stored in session and used to fetch that offer's reactions through DT_REAKCE.
        /// </summary>
        protected void ASPxGridDetail_BeforePerformDataSelect(object sender, EventArgs e) // Nastavení správného gridu na podrežimu
        {
            ASPxGridView detailGrid = sender as ASPxGridView;
            Session["ID_INZERATU"] = detailGrid.GetMasterRowKeyValue();
            detailGrid.DataSource = DB.I.DT_REAKCE(detailGrid.GetMasterRowKeyValue());
        }
        protected void ASPxGridDetail_RowDeleting(object sender, DevExpress.Web.Data.ASPxDataDeletingEventArgs e) // Metoda pro funkci mazaní rezervace v podrežimu tabulky s reakcemi
        {
            // Cancelling stops the grid from deleting through its own data source; any deletion is
            // done by DELETE_REAKCE below.
            e.Cancel = true;
            //Získáme hodnotu vyplněnou do aspx sloupce 'name'
            int reakceID = Convert.ToInt32(e.Keys[0]);
            // e.Keys[0] is the reaction key, and the first entry of e.Values is taken as the
            // owning user's id, so the detail grid's first field must be that user id.
            int uziv_id = Convert.ToInt32(e.Values[0]);          
            // Only a match with DB.userID deletes the reaction; otherwise the row stays and no
            // message is set.
            if (uziv_id == DB.userID)
            {
                bool OK = DB.I.DELETE_REAKCE(reakceID);
            }
            else
            {
                //Neznámý uživatel
            }         
        }
    }
}
