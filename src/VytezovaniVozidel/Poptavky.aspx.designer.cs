namespace VytezovaniVozidel
{
	public partial class Poptavky
	{
		protected global::System.Web.UI.WebControls.RadioButtonList rdTyp_P;
		protected global::System.Web.UI.WebControls.Label LabelTrasa;
		protected global::System.Web.UI.WebControls.Label LabelOdkudP;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Odkud_P;
		protected global::System.Web.UI.WebControls.Label LabelPresP;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Pres_P;
		protected global::System.Web.UI.WebControls.Label LabelKamP;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Kam_P;
		protected global::System.Web.UI.WebControls.Label LabelPodrobnosti;
		protected global::System.Web.UI.WebControls.Label LabelDatumCas_P;
		protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDE_VlozDatum_P;
		protected global::System.Web.UI.WebControls.Label LabelCena;
		protected global::System.Web.UI.WebControls.TextBox TB_Cena;
		protected global::System.Web.UI.WebControls.Label LabelKc;
		protected global::System.Web.UI.WebControls.Label LabelPocetOsob_P;
		protected global::System.Web.UI.WebControls.TextBox TB_PocetOsob_P;
		protected global::System.Web.UI.WebControls.Label LabelVolno_P;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_volno_P;
		protected global::System.Web.UI.WebControls.Label LabelPoznamka;
		protected global::System.Web.UI.WebControls.Label Label_povinna;
		protected global::System.Web.UI.WebControls.Button Button_Vlozit;
	}
}
