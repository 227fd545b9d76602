/*
 * Code-behind for the _P form page; changing rdTyp_P shows or hides the person-count and
 * ASPxDDE_volno_P rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VytezovaniVozidel
{
	public partial class Poptavky : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Item 1 selected hides the person count and item 0 hides ASPxDDE_volno_P, each with
			// its label; any other item shows both.
			TB_PocetOsob_P.Visible = !rdTyp_P.Items[1].Selected;
			LabelPocetOsob_P.Visible = !rdTyp_P.Items[1].Selected;
			ASPxDDE_volno_P.Visible = !rdTyp_P.Items[0].Selected;
			LabelVolno_P.Visible = !rdTyp_P.Items[0].Selected;
		}
	}
}
