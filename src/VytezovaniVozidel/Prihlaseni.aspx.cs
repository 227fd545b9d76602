/*
 * Logs a user in: the button handler checks nick and password through DB.I.LOGIN and
 * DB.OveritHeslo and, on success, stores the nick in Session["loged_user"] and redirects to
 * Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using System.Data;

namespace VytezovaniVozidel
{
    public class Prihlaseni : System.Web.UI.Page
    {
        protected DevExpress.Web.ASPxEditors.ASPxHyperLink ASPxHLregistrace;
        protected DevExpress.Web.ASPxPanel.ASPxPanel ASPxPanel1;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Nick;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Heslo;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnSend;
        protected DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabZPRAVA;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.ASPxTB_Nick.Focus();
        }

        protected void ASPxBtnSend_Click(object sender, EventArgs e) // Metoda pro tlačítko přihlášení
        {
            Session["loged_user"] = null; //Nastavení session uživatele pro daný běh
            this.ASPxLabZPRAVA.Text = this.Overit(ASPxTB_Nick.Text,ASPxTB_Heslo.Text);
            // An empty message is the success signal from Overit; any text means the login failed
            // and the session value stays null.
            if (ASPxLabZPRAVA.Text =="")
            {
                this.SaveSession(ASPxTB_Nick.Text);
                Response.Redirect("Default.aspx");
            }
        }

        private string Overit(string user, string heslo) // Metoda pro získaní userid o zaheslování
        {
            string chyba = "Neznámé uživatelské jméno nebo heslo!";           
            DataRow DB_LOG = DB.I.LOGIN(user);           
            if (DB_LOG == null) return chyba;
            // Only the password is trimmed; the nick reaches LOGIN unchanged. An unknown nick and
            // a wrong password return the same message.
            if (DB.OveritHeslo(heslo.Trim(), DB_LOG["HESLO"]))
            {
                return string.Empty;
            }
            else return chyba;
        }
        private void SaveSession(string Nick)// Metoda pro ulození registračního jména do session
        {
            Session["loged_user"] = Nick;            
        }
    }
}
