namespace VytezovaniVozidel
{
	public partial class Nabidky
	{
		protected global::System.Web.UI.WebControls.RadioButtonList rdTyp;
		protected global::System.Web.UI.WebControls.Label LabelTrasa;
		protected global::System.Web.UI.WebControls.Label LabelOdkud;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Odkud;
		protected global::System.Web.UI.WebControls.Label LabelPres;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Pres;
		protected global::System.Web.UI.WebControls.Label LabelKam;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Kam;
		protected global::System.Web.UI.WebControls.Label LabelPodrobnosti;
		protected global::System.Web.UI.WebControls.Label LabelDatumCas;
		protected global::DevExpress.Web.ASPxEditors.ASPxDateEdit ASPxDE_VlozDatum;
		protected global::System.Web.UI.WebControls.Label LabelOpakovat;
		protected global::System.Web.UI.WebControls.CheckBox CheckBox_Opakovat;
		protected global::System.Web.UI.WebControls.Label LabelVozidlo;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_VozidloHm;
		protected global::System.Web.UI.WebControls.Label LabelTyp;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_TypNakladni;
		protected global::System.Web.UI.WebControls.Label LabelZnacka;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_Znacka;
		protected global::System.Web.UI.WebControls.Label LabelModel;
		protected global::System.Web.UI.WebControls.TextBox TB_Model;
		protected global::System.Web.UI.WebControls.Label LabelCena;
		protected global::System.Web.UI.WebControls.TextBox TB_Cena;
		protected global::System.Web.UI.WebControls.Label LabelKc;
		protected global::System.Web.UI.WebControls.Label LabelPocetOsob;
		protected global::System.Web.UI.WebControls.TextBox TB_PocetOsob;
		protected global::System.Web.UI.WebControls.Label LabelVolno;
		protected global::DevExpress.Web.ASPxEditors.ASPxDropDownEdit ASPxDDE_volno;
		protected global::System.Web.UI.WebControls.Label LabelPoznamka;
		protected global::System.Web.UI.WebControls.Label Label_povinna;
		protected global::System.Web.UI.WebControls.Button Button_Vlozit;
	}
}
