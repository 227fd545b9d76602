/*
 * Code-behind for a form page whose only server logic toggles two input rows when the radio list
 * rdTyp changes selection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VytezovaniVozidel
{
	public partial class Nabidky : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Selecting item 1 hides the person-count box and label, and selecting item 0 hides
			// ASPxDDE_volno and its label; any other item shows both.
			TB_PocetOsob.Visible = !rdTyp.Items[1].Selected;
			LabelPocetOsob.Visible = !rdTyp.Items[1].Selected;
			ASPxDDE_volno.Visible = !rdTyp.Items[0].Selected;
			LabelVolno.Visible = !rdTyp.Items[0].Selected;
		}
	}
}
