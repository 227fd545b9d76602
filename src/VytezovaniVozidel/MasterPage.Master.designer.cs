namespace VytezovaniVozidel
{
    public partial class MasterPage
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label LabUser;

        protected global::DevExpress.Web.ASPxMenu.ASPxMenu ASPxMenu1;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder DefaultDomu;
    }
}
