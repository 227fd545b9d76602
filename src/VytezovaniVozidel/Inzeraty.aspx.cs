/*
 * Shows the current user's inzeráty rows (keyed by ID_INZERATU) in a DevExpress grid with a form
 * to add, update or delete one. Every request reloads the table for DB.userID and reassigns all
 * data sources. Grid settings and first binding happen only on the first load. A save picks insert
 * or update from the statusinsert cookie, maps the tab index held in ASPxLabTab to two type IDs
 * through GetTypInzeratu, then reloads the grid and refocuses the saved row by key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OracleClient;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;



namespace VytezovaniVozidel
{
    public partial class Inzeraty : System.Web.UI.Page
    {
        /// <summary>
        /// Copied from the statusinsert request cookie on each load; only "INSERT" sends a save
        /// down the insert path, any other value updates the focused row.
        /// </summary>
        private String statusinsert = String.Empty;
        
        
        /// <summary>
        /// Static, so one pair is shared by every request; GetTypInzeratu assigns both just before
        /// each insert or update reads them.
        /// </summary>
        public struct IDtypu
        {
            public static int IdInzerat;
            public static int IdDopravy;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Cookies["statusinsert"] != null)
            {
                statusinsert = Request.Cookies["statusinsert"].Value;
            }

            // Reloaded on every request, postbacks included, so the save and delete handlers find
            // the grid already holding a data source.
            DB.aInzeraty = DB.I.DT_INZERATY(DB.userID);
            
            ASPxGV_Inzeraty.DataSource = DB.aInzeraty;
            
            // Runs on every request because the combos keep their data sources only for the
            // current request; ASPxCB_Vozidlo_SelectedIndexChanged casts ASPxCB_Vozidlo.DataSource
            // back to a DataTable.
            ComboInit();

            ASPxTE_DatumPOM.DateTime = DateTime.Now;

            if (!IsPostBack)
            {
                Response.Cookies["statusinsert"].Expires = DateTime.Now.AddDays(1d);
                
                DB.InzeratyRowState = DB.RowState.Edit;
                SetPropertyGrid(ASPxGV_Inzeraty);
                ASPxGV_Inzeraty.DataBind();

                ASPxCB_Odkud.DataBind();
                ASPxCB_Pres.DataBind();
                ASPxCB_Kam.DataBind();
                
                ASPxCB_Vozidlo.DataBind();

                ASPxCB_VolneMisto.DataBind();


                // ASPxLabTab mirrors the active tab index as text, which a save parses for
                // GetTypInzeratu, so both start at 0.
                ASPxTC_InzeratyVyber.ActiveTabIndex = 0;
                ASPxLabTab.Text = "0";


            }


        }

        private void SetPropertyGrid(ASPxGridView G)
        {
            G.AutoGenerateColumns = false;
            G.KeyFieldName = "ID_INZERATU";
            G.SettingsBehavior.AllowFocusedRow = true;
            G.ClientInstanceName = "grid";
            G.SettingsLoadingPanel.Text = "Načítá se...";
            G.AccessKey = "G";
            // Only one master row can be expanded at a time; its detail grid is filled in
            // ASPxGV_DetailInz_BeforePerformDataSelect.
            G.SettingsDetail.ShowDetailRow = true;
            G.SettingsDetail.AllowOnlyOneMasterRowExpanded = true;
            G.SettingsText.Title = "Moje inzeráty";
        }

        private void ComboInit()
        {
            DataTable aMesta;

            aMesta = DB.I.DT_MESTA();

            
            SetPropertyCombo(ASPxCB_Odkud);
            ASPxCB_Odkud.DataSource = aMesta;
            ASPxCB_Odkud.TextField = "NAZEV_MESTA";
            ASPxCB_Odkud.ValueField = "id_mesta";
                               

            SetPropertyCombo(ASPxCB_Pres);
            ASPxCB_Pres.DataSource = aMesta;
            ASPxCB_Pres.TextField = "NAZEV_MESTA";
            ASPxCB_Pres.ValueField = "id_mesta";
            

            SetPropertyCombo(ASPxCB_Kam);
            ASPxCB_Kam.DataSource = aMesta;
            ASPxCB_Kam.TextField = "NAZEV_MESTA";
            ASPxCB_Kam.ValueField = "id_mesta";
            


            DataTable dtv = DB.I.DT_ZNACKA();
            // Unlike the other combos, this one is cleared and bound on every call with callback
            // mode off, so item index equals row index in the DT_ZNACKA table.
            ASPxCB_Vozidlo.Items.Clear();
            ASPxCB_Vozidlo.DataSource = dtv;
            ASPxCB_Vozidlo.TextField = "ZNACKA";
            ASPxCB_Vozidlo.ValueField = "ID_VOZIDLO";
            ASPxCB_Vozidlo.DropDownStyle = DropDownStyle.DropDownList;
            ASPxCB_Vozidlo.CallbackPageSize = 8;
            ASPxCB_Vozidlo.DropDownRows = 8;
            ASPxCB_Vozidlo.IncrementalFilteringMode = IncrementalFilteringMode.None;
            ASPxCB_Vozidlo.EnableCallbackMode = false;
            ASPxCB_Vozidlo.TextFormatString = "{0}";
            
            ASPxCB_Vozidlo.DropDownButton.Visible = false;
            
            ASPxCB_Vozidlo.DataBind();


            SetPropertyCombo(ASPxCB_VolneMisto);
            DataTable dtvm = DB.I.DT_VOLNE_MISTO();
            ASPxCB_VolneMisto.DataSource = dtvm;
            ASPxCB_VolneMisto.TextField = "VOLNE";
            ASPxCB_VolneMisto.ValueField = "id_volnemisto";
            



        }
        private void SetPropertyCombo(ASPxComboBox CB)
        {
            CB.IncrementalFilteringMode = IncrementalFilteringMode.StartsWith;
            CB.EnableCallbackMode = true;
            
        }
        
        protected void ASPxGVinzeraty_FocusedRowChanged(object sender, EventArgs e)
        {
            if (DB.aInzeraty.Rows.Count > 0)
            {
                
            }
        }

        /// <summary>
        /// Linear scan of the visible rows for a matching ID_INZERATU; returns 0 when none matches,
        /// so an unknown key focuses the first row.
        /// </summary>
        private int GetRowIndexToKeyID(ASPxGridView G, int key)
        {
            int result = 0;
            for (int i = 0; i < ASPxGV_Inzeraty.VisibleRowCount; i++)
            {
                DataRow row = ASPxGV_Inzeraty.GetDataRow(i);
                if (Convert.ToInt32(row["ID_INZERATU"]) == key)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        protected void ASPxBtnUlozit_Click(object sender, EventArgs e)
        {
            int keyID=0;
            bool ret;

            // An empty grid has no focused row to update, so the save is forced to insert.
            if (ASPxGV_Inzeraty.VisibleRowCount == 0)
            {
                statusinsert = "INSERT";
            }
            

            if (statusinsert == "INSERT")
            {
                // A tab index outside 0–3 leaves IDtypu holding the previous values.
                GetTypInzeratu(Convert.ToInt32(ASPxLabTab.Text));
                ret=DB.I.INSERT_INZERATY(IDtypu.IdInzerat, IDtypu.IdDopravy, ASPxCB_Odkud.Value, ASPxCB_Pres.Value, ASPxCB_Kam.Value, ASPxTB_Cena.Value, ASPxTB_PocetOsob.Text, ASPxCB_VolneMisto.Value, ASPxCB_Vozidlo.Value, ASPxTB_Poznamka.Text,ASPxTE_Datum.DateTime);

                // Switching this request and the cookie to update mode makes a second save edit
                // the new row instead of inserting another.
                if (ret) { Response.Cookies["statusinsert"].Value = "UPDATE"; statusinsert = "UPDATE"; }

                keyID = DB.I.GetNewIDAInzeraty();


            }
            else
            {
                keyID = Convert.ToInt32(ASPxGV_Inzeraty.GetRowValues(ASPxGV_Inzeraty.FocusedRowIndex, "ID_INZERATU"));

                
                GetTypInzeratu(Convert.ToInt32(ASPxLabTab.Text));
                
                ret = DB.I.UPDATE_INZERATY(IDtypu.IdInzerat, IDtypu.IdDopravy, ASPxCB_Odkud.Value, ASPxCB_Kam.Value, ASPxCB_Pres.Value, ASPxTE_Datum.DateTime, ASPxCB_Vozidlo.Value, ASPxTB_Cena.Text, ASPxTB_Poznamka.Text, ASPxTB_PocetOsob.Text, ASPxCB_VolneMisto.Value, keyID);
            }

            // Rebind before looking up the key, so the scan runs over the rows as they are after
            // the save.
            DB.aInzeraty = DB.I.DT_INZERATY(DB.userID);
            ASPxGV_Inzeraty.DataSource = DB.aInzeraty;
            ASPxGV_Inzeraty.DataBind();
            
            ASPxGV_Inzeraty.FocusedRowIndex = GetRowIndexToKeyID(ASPxGV_Inzeraty, keyID); 
            
        }

        protected void ASPxButton1_Click(object sender, EventArgs e)
        {
            int keyID = Convert.ToInt32(ASPxGV_Inzeraty.GetRowValues(ASPxGV_Inzeraty.FocusedRowIndex, "ID_INZERATU"));
            bool ret = DB.I.DELETE_INZERATY(keyID);
            DB.aInzeraty = DB.I.DT_INZERATY(DB.userID);
                        
            ASPxGV_Inzeraty.DataSource = DB.aInzeraty;
            ASPxGV_Inzeraty.DataBind();
            
            // Key 0 normally matches no row, so the scan falls back to index 0 and the first
            // remaining row gets focus.
            ASPxGV_Inzeraty.FocusedRowIndex = GetRowIndexToKeyID(ASPxGV_Inzeraty, 0); 
        }

        /// <summary>
        /// Tab 0 gives (1,1), 1 gives (1,2), 2 gives (2,1), 3 gives (2,2): IdInzerat is index/2+1
        /// and IdDopravy is index%2+1, e.g. tab 3 gives 3/2+1 = 2 and 3%2+1 = 2.
        /// </summary>
        private void GetTypInzeratu(int index)
        {
            switch (index) {
                case 0:
                    IDtypu.IdInzerat = 1;
                    IDtypu.IdDopravy = 1;
                    break;
                case 1:
                    IDtypu.IdInzerat = 1;
                    IDtypu.IdDopravy = 2;
                    break;
                case 2:
                    IDtypu.IdInzerat = 2;
                    IDtypu.IdDopravy = 1;
                    break;
                case 3:
                    IDtypu.IdInzerat = 2;
                    IDtypu.IdDopravy = 2;
                    break;
            }
        
        }

        protected void ASPxCB_Vozidlo_SelectedIndexChanged(object sender, EventArgs e)
        {
                        
            int ind = ASPxCB_Vozidlo.SelectedIndex;
            if (ind == -1) return;
            // Row ind of the combo's DataTable is the selected vehicle because the items were
            // bound from that table in order.
            ASPxLabModel.Text = ((DataTable)ASPxCB_Vozidlo.DataSource).Rows[ind]["MODEL"].ToString();
            ASPxLabTyp.Text = ((DataTable)ASPxCB_Vozidlo.DataSource).Rows[ind]["TYP"].ToString();
            ASPxLabKatHmot.Text = ((DataTable)ASPxCB_Vozidlo.DataSource).Rows[ind]["HMOTNOST"].ToString();


            
            ASPxCB_Odkud.DataBind();
            ASPxCB_Pres.DataBind();
            ASPxCB_Kam.DataBind();                
            ASPxCB_VolneMisto.DataBind();


        }

        protected void ASPxGV_DetailInz_BeforePerformDataSelect(object sender, EventArgs e)
        {
            ASPxGridView g = sender as ASPxGridView;
            // GetMasterRowKeyValue gives the ID_INZERATU of the expanded row this detail grid
            // belongs to; DT_REAKCE loads its rows by that key.
            Session["ID_INZ"] = g.GetMasterRowKeyValue();
            g.DataSource = DB.I.DT_REAKCE(g.GetMasterRowKeyValue());

        }
    }
}
