// Stand-in for DevExpress.Web.ASPxEditors.v10.2 (DevExpress ASPx editors), which no registry serves.
// Only the members this site calls, each editor built on the nearest System.Web control.
// Not DevExpress code: written from the site's callers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    /// <summary>
    /// Each editor is the nearest System.Web control, with only plain properties. Settings that
    /// drive DevExpress's client-side behaviour are stored here and have no effect.
    /// </summary>
    public enum IncrementalFilteringMode { None, StartsWith, Contains }
    public enum DropDownStyle { DropDown, DropDownList }
    public enum EditFormat { Date, DateTime, Time, Custom }

    public class ASPxTextBox : TextBox
    {
        // null when empty, as the site's inserts expect
        public object Value { get { return Text == "" ? null : Text; } set { Text = Convert.ToString(value); } }
    }

    public class ASPxMemo : ASPxTextBox
    {
        public ASPxMemo() { TextMode = TextBoxMode.MultiLine; }
    }

    public class ASPxLabel : Label { }

    public class ASPxButton : Button { }

    public class ASPxHyperLink : HyperLink { }

    // A date with time, typed as yyyy-MM-dd HH:mm.
    public class ASPxTimeEdit : TextBox
    {
        public DateTime DateTime
        {
            get
            {
                DateTime d;
                return DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
            }
            set { Text = value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); }
        }
    }

    public class CalendarProperties
    {
        public bool ShowToday { get; set; }
        public bool ShowClearButton { get; set; }
    }

    /// <summary>
    /// This renders only a text box, so the CalendarProperties are kept and ignored. DevExpress's
    /// date editor opens a drop-down calendar.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxDateEdit : TextBox
    {
        readonly CalendarProperties calendarProperties = new CalendarProperties();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CalendarProperties CalendarProperties { get { return calendarProperties; } }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class ASPxDropDownEdit : TextBox
    {
        readonly Style dropDownWindowStyle = new Style();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style DropDownWindowStyle { get { return dropDownWindowStyle; } }

        /// <summary>
        /// No drop-down window is rendered. Only its background colour is used, and it is painted
        /// on the text box itself.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!dropDownWindowStyle.BackColor.IsEmpty) writer.AddStyleAttribute("background-color", ColorTranslator.ToHtml(dropDownWindowStyle.BackColor));
            base.AddAttributesToRender(writer);
        }
    }

    public class DropDownButton
    {
        public bool Visible { get; set; }
    }

    // A <select> with an empty first choice (nothing selected = Value null); the posted choice is kept when the list is bound again.
    public class ASPxComboBox : ListControl, IPostBackDataHandler
    {
        string posted;
        readonly DropDownButton dropDownButton = new DropDownButton();

        public string TextField { get { return DataTextField; } set { DataTextField = value; } }
        public string ValueField { get { return DataValueField; } set { DataValueField = value; } }
        /// <summary>
        /// Drop-down style, paging, rows, incremental filtering, callback mode, the format string
        /// and the button's visibility are all stored and ignored. The control is a plain select,
        /// with no typing or filtering as in DevExpress.
        /// </summary>
        public DropDownStyle DropDownStyle { get; set; }
        public int CallbackPageSize { get; set; }
        public int DropDownRows { get; set; }
        public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
        public bool EnableCallbackMode { get; set; }
        public string TextFormatString { get; set; }
        public DropDownButton DropDownButton { get { return dropDownButton; } }

        public object Value
        {
            get { return SelectedItem == null ? null : SelectedItem.Value; }
            set { posted = null; Select(Items.FindByValue(Convert.ToString(value))); }
        }

        public override string Text
        {
            get { return SelectedItem == null ? "" : SelectedItem.Text; }
            set { posted = null; Select(Items.FindByText(value)); }
        }

        void Select(ListItem item)
        {
            ClearSelection();
            if (item != null) item.Selected = true;
        }

        protected override void PerformDataBinding(IEnumerable dataSource)
        {
            base.PerformDataBinding(dataSource);
            if (posted != null) Select(Items.FindByValue(posted));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string old = SelectedValue;
            posted = postCollection[postDataKey];
            Select(Items.FindByValue(posted));
            return old != SelectedValue;
        }

        public void RaisePostDataChangedEvent() { OnSelectedIndexChanged(EventArgs.Empty); }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, ""));
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            writer.Write("<option value=\"\"></option>");
            foreach (ListItem item in Items)
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(item.Value), item.Selected ? " selected=\"selected\"" : "", HttpUtility.HtmlEncode(item.Text));
            writer.RenderEndTag();
        }
    }

    // Settings of the grid's combo and date columns.
    [Serializable]
    public class ComboBoxProperties
    {
        public object DataSource { get; set; }
        public string DataSourceID { get; set; }
        public string TextField { get; set; }
        public string ValueField { get; set; }
        public IncrementalFilteringMode IncrementalFilteringMode { get; set; }
    }

    [Serializable]
    public class DateEditProperties
    {
        public EditFormat EditFormat { get; set; }
        public string DisplayFormatString { get; set; }
    }
}
