namespace VytezovaniVozidel
{
    public partial class Mapa
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxButton1;
    }
}
