namespace VytezovaniVozidel
{
    public partial class Inzeraty
    {
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGV_Inzeraty;

        protected global::DevExpress.Web.ASPxTabControl.ASPxTabControl ASPxTC_InzeratyVyber;

        protected global::System.Web.UI.WebControls.Panel Panel1;

        protected global::System.Web.UI.WebControls.Label LabelTrasa;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelOdkud;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_Odkud;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelPres;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_Pres;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelKam;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_Kam;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelDatumCas;

        protected global::DevExpress.Web.ASPxEditors.ASPxTimeEdit ASPxTE_Datum;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox ASPxLabTab;

        protected global::System.Web.UI.WebControls.Label LabelPodrobnosti;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelVozidlo;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_Vozidlo;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabModel;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabModel;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabHmotnost;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabKatHmot;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabTyp;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabTyp;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelCena;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_Cena;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelPocetOsob;

        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox ASPxTB_PocetOsob;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabelVolno;

        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox ASPxCB_VolneMisto;

        protected global::DevExpress.Web.ASPxEditors.ASPxLabel LabelPoznamka;

        protected global::DevExpress.Web.ASPxEditors.ASPxMemo ASPxTB_Poznamka;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnAdd;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxBtnUlozit;

        protected global::DevExpress.Web.ASPxEditors.ASPxButton ASPxButton1;

        protected global::DevExpress.Web.ASPxEditors.ASPxTimeEdit ASPxTE_DatumPOM;

        protected global::System.Web.UI.WebControls.Label ASPxLabInzeraty;
    }
}
