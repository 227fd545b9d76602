/*
 * Shows the login state in LabUser and routes menu clicks: items 0–3 lead home, to Inzeraty, to
 * Vozidla and to login or logout. Login state is read from Session["loged_user"] only on the first
 * load. SetLogedControls then fills DB.userName and DB.userID, enables or disables items 1 and 2,
 * and switches per-user cookie storage of DB.I.Grid_Inzeraty's filter. A content page's Load runs
 * before this master's Load, so Inzeraty's Page_Load reads the DB.userID set by an earlier
 * request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxMenu;
using System.Drawing;

namespace VytezovaniVozidel
{
    public partial class MasterPage : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxMenu1.BackColor = Color.Azure;

            if (!IsPostBack)
            {
                if (Session["loged_user"] != null)
                {
                    SetLogedControls(true);
                }
                else
                {
                    SetLogedControls(false);
                }
            }
            
        }

        private void SetLogedControls(bool loged)
        {
            if (loged) {

                DB.userName = Session["loged_user"].ToString();
                // The ID is looked up from the name each time; Inzeraty loads its rows with it.
                DB.userID = DB.I.GetIdUser(DB.userName);

                LabUser.Text = DB.userName;
                ASPxMenu1.Items[1].Enabled = true;
                ASPxMenu1.Items[2].Enabled = true;
                ASPxMenu1.Items[3].Text = "Odhlásit";

                if (DB.I.Grid_Inzeraty != null) DB.I.Grid_Inzeraty.Columns["Rezervace"].Visible = true;

                if (DB.userName != null)
                {
                    if (DB.I.Grid_Inzeraty != null)
                    {
                        // The user name in the cookie ID keeps each user's stored filter separate,
                        // e.g. user "a" gets MyCookies_a.
                        DB.I.Grid_Inzeraty.SettingsCookies.CookiesID = "MyCookies_"+DB.userName;
                        DB.I.Grid_Inzeraty.SettingsCookies.Enabled = true;
                        DB.I.Grid_Inzeraty.SettingsCookies.StoreFiltering = true;
                    }
                }
                
            }
            else
            {
                // Clearing the session makes later first loads take this branch; userID -1 means
                // no user.
                Session["loged_user"] = null;

                DB.userName = String.Empty;
                DB.userID = -1;

                LabUser.Text = "Nepřihlášeno";                
                ASPxMenu1.Items[1].Enabled = false;
                ASPxMenu1.Items[2].Enabled = false;
                ASPxMenu1.Items[3].Text = "Přihlásit";

                if (DB.I.Grid_Inzeraty != null)
                {
                    DB.I.Grid_Inzeraty.SettingsCookies.CookiesID = "";
                    DB.I.Grid_Inzeraty.SettingsCookies.Enabled = false;
                    DB.I.Grid_Inzeraty.SettingsCookies.StoreFiltering = false;
                }

                
            }
        }

        protected void ASPxMenu1_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
        {
            // The indexes must match the menu's item order, which SetLogedControls also relies on
            // for items 1–3.
            switch (e.Item.Index)
            {
                case 0:
                    Response.Redirect("~/Default.aspx");
                    break;
                case 1:
                    Response.Redirect("~/Inzeraty.aspx");
                    break;
                case 2:
                    Response.Redirect("~/Vozidla.aspx");
                    break;
                case 3:
                    if (Session["loged_user"] == null)
                    {
                        Response.Redirect("~/Prihlaseni.aspx");
                    }
                    else
                    {
                        // Logs out first, because Response.Redirect ends the response and skips
                        // any code after it.
                        SetLogedControls(false);

                        Response.Redirect("~/Default.aspx");
                    }

                    break;
                default:
                    Response.Redirect("~/Default.aspx");
                    break;
            }
        }
    }
}
