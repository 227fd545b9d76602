/*
 * Registers a new user: Page_Load fills the OPRAVNENI combo from DB.I.DT_OPRAVNENI, and the button
 * handler rejects a nick that GetUsedName reports as taken, otherwise passes every field value to
 * INSERT_UZIVATELE and clears the form on success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VytezovaniVozidel
{
    public class Registrace : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label_info;
        protected System.Web.UI.WebControls.Label Label_Jmeno;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Jmeno;
        protected System.Web.UI.WebControls.Label Label_Prijmeni;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Prijmeni;
        protected System.Web.UI.WebControls.Label Label_Nick;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Nick;
        protected System.Web.UI.WebControls.Label Label_Heslo;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Heslo;
        protected System.Web.UI.WebControls.Label Label_kontakt;
        protected System.Web.UI.WebControls.Label Label_EMAIL;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Email;
        protected System.Web.UI.WebControls.Label Label_Mobil;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Mobil;
        protected System.Web.UI.WebControls.Label Label_f;
        protected System.Web.UI.WebControls.Label Label_format;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label_OPRAVNENI;
        protected DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_Opravneni;
        protected System.Web.UI.WebControls.Label Label_Najeto;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_NajetoKM;
        protected System.Web.UI.WebControls.Label Label_Roky;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_DobaRizeni;
        protected System.Web.UI.WebControls.Label Label2;
        protected DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnRegistrovat;
        protected System.Web.UI.WebControls.Label Lab_Registrace;

        protected void Page_Load(object sender, EventArgs e)
        {
            ASPxCB_Opravneni.DataSource = DB.I.DT_OPRAVNENI();//naplnění ComboBoxu daty z DB
            ASPxCB_Opravneni.TextField = "OPRAVNENI";         
            ASPxCB_Opravneni.ValueField = "id_opravneni";
            // DataSource and field names are set on every request, but DataBind runs only on the
            // first; on postbacks the combo relies on the items it already holds.
            if (!IsPostBack)
            {
                ASPxCB_Opravneni.DataBind();
            }
        }
        protected void ASPxBtnRegistrovat_Click(object sender, EventArgs e)//Metoda pro tlačítko Registrace
        {
            bool OK;
            bool obsazeno = DB.I.GetUsedName(ASPxTB_Nick.Text);
            // A taken nick stops here and nothing is written; the check uses the box's Text, while
            // the insert uses its Value.
            if (obsazeno == true) // Metoda pro kontrolu uživ. jména
            {
                Lab_Registrace.Text = "Zvolte jiné uživatlské jméno.";
            }
            else
            {
                // Values go in as objects in this fixed order, matching the parameters of
                // INSERT_UZIVATELE; the combo contributes its id_opravneni value, not the shown
                // text.
                OK = DB.I.INSERT_UZIVATELE(ASPxTB_Jmeno.Value, ASPxTB_Prijmeni.Value, ASPxTB_Nick.Value, ASPxTB_Heslo.Value, ASPxTB_Email.Value, ASPxTB_Mobil.Value, ASPxTB_NajetoKM.Value, ASPxTB_DobaRizeni.Value, ASPxCB_Opravneni.Value);
                // Fields are cleared only on success; when the insert returns false, the label
                // keeps whatever text it had and the entered values stay for another try.
                if (OK == true) // výsledek pro zápis do DB
                {
                    Lab_Registrace.Text = "Vaše registrace byla úspěšná";
                    ASPxTB_Jmeno.Value = "";
                    ASPxTB_Prijmeni.Value = "";
                    ASPxTB_Nick.Value = "";
                    ASPxTB_Heslo.Value = "";
                    ASPxTB_Email.Value = "";
                    ASPxTB_Mobil.Value = "";
                    ASPxTB_NajetoKM.Value = "";
                    ASPxTB_DobaRizeni.Value = "";
                    ASPxCB_Opravneni.Value = "";
                }
            }
        }
    }
}
