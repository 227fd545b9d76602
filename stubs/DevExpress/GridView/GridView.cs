// Stand-in for DevExpress.Web.ASPxGridView.v10.2 (DevExpress ASPxGridView), which no registry serves.
// Only the members this site calls, on System.Web's DataBoundControl. It honours the filter row and filter bar,
// paging (PageSize, NumericButtonCount), the filter kept in a cookie (SettingsCookies), the popup edit form and
// one expanded detail row; the other settings (loading panel, customization window, keyboard, grid lines) are kept and ignored.
// Not DevExpress code: written from the site's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Data;

namespace DevExpress.Web.ASPxGridView
{
    /// <summary>
    /// The grid works by full-page postbacks instead of DevExpress's callbacks, so every command,
    /// page change, filter change and row click reloads the page. Settings the site sets are
    /// serialized with the view state whether or not anything reads them. Sorting, column
    /// generation and inline editing are absent.
    /// </summary>
    public enum GridViewEditingMode { Inline, EditForm, EditFormAndDisplayRow, PopupEditForm }
    public enum GridViewStatusBarMode { Auto, Visible, Hidden }

    [Serializable]
    public class GridColumnEditFormSettings
    {
        public GridColumnEditFormSettings() { Visible = DefaultBoolean.Default; }
        public DefaultBoolean Visible { get; set; }
    }

    [Serializable]
    public class GridViewColumn
    {
        readonly GridColumnEditFormSettings editFormSettings = new GridColumnEditFormSettings();
        string caption;

        public GridViewColumn() { Visible = true; VisibleIndex = -1; }
        public string Name { get; set; }
        public string Caption { get { return caption; } set { caption = value; } }
        public Unit Width { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnEditFormSettings EditFormSettings { get { return editFormSettings; } }
    }

    [Serializable]
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; }

        [field: NonSerialized]
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDataItemTemplateContainer))]
        public ITemplate DataItemTemplate { get; set; }
    }

    [Serializable]
    public class GridViewDataComboBoxColumn : GridViewDataColumn
    {
        readonly ComboBoxProperties propertiesComboBox = new ComboBoxProperties();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ComboBoxProperties PropertiesComboBox { get { return propertiesComboBox; } }
    }

    [Serializable]
    public class GridViewDataDateColumn : GridViewDataColumn
    {
        readonly DateEditProperties propertiesDateEdit = new DateEditProperties();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DateEditProperties PropertiesDateEdit { get { return propertiesDateEdit; } }
    }

    [Serializable]
    public class GridViewCommandColumnButton
    {
        public bool Visible { get; set; }
        public string Text { get; set; }
    }

    [Serializable]
    public class GridViewCommandColumn : GridViewColumn
    {
        readonly GridViewCommandColumnButton editButton = new GridViewCommandColumnButton { Text = "Edit" };
        readonly GridViewCommandColumnButton deleteButton = new GridViewCommandColumnButton { Text = "Delete" };

        public GridViewCommandColumn() { }
        public GridViewCommandColumn(string caption) { Caption = caption; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton EditButton { get { return editButton; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewCommandColumnButton DeleteButton { get { return deleteButton; } }
    }

    public class GridViewColumnCollection : List<GridViewColumn>
    {
        // by Name, then FieldName, then Caption
        public GridViewColumn this[string name]
        {
            get
            {
                return this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => c is GridViewDataColumn && ((GridViewDataColumn)c).FieldName == name)
                    ?? this.FirstOrDefault(c => c.Caption == name);
            }
        }
    }

    public class GridViewDataItemTemplateContainer : Control, INamingContainer
    {
        public GridViewDataItemTemplateContainer(int visibleIndex, object dataItem) { VisibleIndex = visibleIndex; DataItem = dataItem; }
        public int VisibleIndex { get; private set; }
        public object DataItem { get; private set; }
    }

    public class GridViewDetailRowTemplateContainer : Control, INamingContainer
    {
        public GridViewDetailRowTemplateContainer(int visibleIndex, object keyValue) { VisibleIndex = visibleIndex; KeyValue = keyValue; }
        public int VisibleIndex { get; internal set; }
        public object KeyValue { get; private set; }
    }

    public class GridViewTemplates
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        public ITemplate DetailRow { get; set; }
    }

    [Serializable]
    public class ASPxGridViewSettings
    {
        public GridLines GridLines { get; set; }
        public bool ShowFilterRow { get; set; }
        public bool ShowTitlePanel { get; set; }
        public GridViewStatusBarMode ShowFilterBar { get; set; }
    }

    [Serializable]
    public class ASPxGridViewTextSettings
    {
        public string Title { get; set; }
        public string CommandUpdate { get; set; }
        public string CommandCancel { get; set; }
        public string PopupEditFormCaption { get; set; }
        public string FilterBarCreateFilter { get; set; }
        public string FilterBarClear { get; set; }
    }

    [Serializable]
    public class ASPxGridViewDetailSettings
    {
        public bool ShowDetailRow { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
    }

    [Serializable]
    public class ASPxGridViewPagerSettings
    {
        public int NumericButtonCount { get; set; }
        public int PageSize { get; set; }
    }

    [Serializable]
    public class ASPxGridViewBehaviorSettings
    {
        public bool AllowFocusedRow { get; set; }
    }

    [Serializable]
    public class ASPxGridViewEditingSettings
    {
        public GridViewEditingMode Mode { get; set; }
        public int PopupEditFormWidth { get; set; }
    }

    [Serializable]
    public class ASPxGridViewLoadingPanelSettings
    {
        public string Text { get; set; }
    }

    [Serializable]
    public class ASPxGridViewCustomizationWindowSettings
    {
        public bool Enabled { get; set; }
    }

    [Serializable]
    public class ASPxGridViewCookiesSettings
    {
        public string CookiesID { get; set; }
        public bool Enabled { get; set; }
        public bool StoreFiltering { get; set; }
    }

    // Rows come from DataSource or DataSourceID, read when the grid is bound or, failing that, when they are first needed;
    // visible indices count the rows the filter leaves, over all pages. The expanded detail row is kept by its key.
    // Columns and settings set in code are kept in view state; the focused row travels in a hidden field named as the grid.
    // Commands (edit, delete, expand, update, cancel) are postbacks to the grid; edits go through the DataSourceID's view.
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxGridView : DataBoundControl, INamingContainer, IPostBackDataHandler, IPostBackEventHandler
    {
        readonly GridViewColumnCollection columns = new GridViewColumnCollection();
        readonly GridViewTemplates templates = new GridViewTemplates();
        int markupColumns;
        List<DataRowView> rows, shown;
        GridViewDetailRowTemplateContainer detail;
        readonly Dictionary<GridViewColumn, GridViewDataItemTemplateContainer[]> cellTemplates = new Dictionary<GridViewColumn, GridViewDataItemTemplateContainer[]>();

        ASPxGridViewSettings settings = new ASPxGridViewSettings();
        ASPxGridViewTextSettings settingsText = new ASPxGridViewTextSettings();
        ASPxGridViewDetailSettings settingsDetail = new ASPxGridViewDetailSettings();
        ASPxGridViewPagerSettings settingsPager = new ASPxGridViewPagerSettings();
        ASPxGridViewBehaviorSettings settingsBehavior = new ASPxGridViewBehaviorSettings();
        ASPxGridViewEditingSettings settingsEditing = new ASPxGridViewEditingSettings();
        ASPxGridViewLoadingPanelSettings settingsLoadingPanel = new ASPxGridViewLoadingPanelSettings();
        ASPxGridViewCustomizationWindowSettings settingsCustomizationWindow = new ASPxGridViewCustomizationWindowSettings();
        ASPxGridViewCookiesSettings settingsCookies = new ASPxGridViewCookiesSettings();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewColumnCollection Columns { get { return columns; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridViewTemplates Templates { get { return templates; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewSettings Settings { get { return settings; } }
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewTextSettings SettingsText { get { return settingsText; } }
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ASPxGridViewDetailSettings SettingsDetail { get { return settingsDetail; } }
        public ASPxGridViewPagerSettings SettingsPager { get { return settingsPager; } }
        public ASPxGridViewBehaviorSettings SettingsBehavior { get { return settingsBehavior; } }
        public ASPxGridViewEditingSettings SettingsEditing { get { return settingsEditing; } }
        public ASPxGridViewLoadingPanelSettings SettingsLoadingPanel { get { return settingsLoadingPanel; } }
        public ASPxGridViewCustomizationWindowSettings SettingsCustomizationWindow { get { return settingsCustomizationWindow; } }
        public ASPxGridViewCookiesSettings SettingsCookies { get { return settingsCookies; } }

        /// <summary>
        /// This is ignored: no columns are ever made from the data. DevExpress creates columns from
        /// the data source's fields when this is true.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }
        public bool KeyboardSupport { get; set; }
        public string KeyFieldName { get { return (string)ViewState["Key"]; } set { ViewState["Key"] = value; } }
        public string ClientInstanceName { get { return (string)ViewState["Client"]; } set { ViewState["Client"] = value; } }
        public int FocusedRowIndex { get { return (int?)ViewState["Focused"] ?? 0; } set { ViewState["Focused"] = value; } }
        int EditingRow { get { return (int?)ViewState["Editing"] ?? -1; } set { ViewState["Editing"] = value; } } // -2: a new row
        int PageIndex { get { return (int?)ViewState["Page"] ?? 0; } set { ViewState["Page"] = value; } }
        /// <summary>
        /// With PageSize left at 0, which is this stub's default, every row shows on one page.
        /// DevExpress's pager defaults to 10 rows a page.
        /// </summary>
        int PageRows { get { return settingsPager.PageSize > 0 ? settingsPager.PageSize : Math.Max(Rows.Count, 1); } }
        string Filter { get { return (string)ViewState["Filter"] ?? ""; } set { ViewState["Filter"] = value; } } // FieldName=value&...
        bool StoreFilter { get { return settingsCookies.Enabled && settingsCookies.StoreFiltering; } }
        object ExpandedKey { get { return ViewState["ExpandedKey"]; } set { ViewState["ExpandedKey"] = value; } }

        public event EventHandler BeforePerformDataSelect;
        public event ASPxDataDeletingEventHandler RowDeleting;
        public event EventHandler FocusedRowChanged;

        public int VisibleRowCount { get { return Rows.Count; } }

        List<DataRowView> Rows
        {
            get
            {
                if (rows == null) DataBind();
                if (shown == null)
                {
                    NameValueCollection filter = HttpUtility.ParseQueryString(Filter);
                    shown = rows.Where(r => filter.AllKeys.All(f => Matches(f, r[f], filter[f]))).ToList();
                }
                return shown;
            }
        }

        // the column a filter is keyed to
        GridViewDataColumn FilteredColumn(string fieldName)
        {
            return columns.OfType<GridViewDataColumn>().First(d => d.FieldName == fieldName);
        }

        // a combo-box column's value equals the picked item; any other column's text begins with what was typed
        bool Matches(string fieldName, object value, string filter)
        {
            GridViewDataColumn c = FilteredColumn(fieldName);
            if (c is GridViewDataComboBoxColumn) return Convert.ToString(value) == filter;
            return Format(c, value).StartsWith(filter, StringComparison.OrdinalIgnoreCase);
        }

        void SetFilter(string filter)
        {
            Filter = filter;
            shown = null;
            PageIndex = 0;
            FocusedRowIndex = 0;
            if (StoreFilter) Page.Response.Cookies.Add(new HttpCookie(settingsCookies.CookiesID, HttpUtility.UrlEncode(filter)) { Expires = DateTime.Now.AddYears(1) });
        }

        public DataRow GetDataRow(int visibleIndex)
        {
            return visibleIndex >= 0 && visibleIndex < Rows.Count ? Rows[visibleIndex].Row : null;
        }

        public object GetRowValues(int visibleIndex, string fieldName)
        {
            DataRow row = GetDataRow(visibleIndex);
            return row == null ? null : row[fieldName];
        }

        public object GetMasterRowKeyValue()
        {
            for (Control c = Parent; c != null; c = c.Parent)
                if (c is GridViewDetailRowTemplateContainer) return ((GridViewDetailRowTemplateContainer)c).KeyValue;
            return null;
        }

        public void StartEdit(int visibleIndex) { EditingRow = visibleIndex; }

        public void AddNewRow() { EditingRow = -2; }

        public void DeleteRow(int visibleIndex)
        {
            OrderedDictionary keys = new OrderedDictionary();
            keys[KeyFieldName] = GetRowValues(visibleIndex, KeyFieldName);
            ASPxDataDeletingEventArgs e = new ASPxDataDeletingEventArgs(keys, RowValues(visibleIndex));
            if (RowDeleting != null) RowDeleting(this, e);
            if (!e.Cancel && !string.IsNullOrEmpty(DataSourceID)) GetData().Delete(keys, e.Values, Done);
            rows = null;
        }

        static bool Done(int affectedRecords, Exception ex) { return false; }

        OrderedDictionary RowValues(int visibleIndex)
        {
            OrderedDictionary values = new OrderedDictionary();
            foreach (GridViewDataColumn c in columns.OfType<GridViewDataColumn>())
                if (c.FieldName != null) values[c.FieldName] = GetRowValues(visibleIndex, c.FieldName);
            return values;
        }

        /// <summary>
        /// Values are written straight through the data source view. No RowUpdating or RowInserting
        /// event is raised first, unlike DevExpress, whose handlers can change the new values or
        /// cancel the write.
        /// </summary>
        void Update()
        {
            OrderedDictionary values = new OrderedDictionary();
            foreach (GridViewDataColumn c in EditColumns())
            {
                string v = Page.Request.Form[UniqueID + "$e" + columns.IndexOf(c)];
                values[c.FieldName] = string.IsNullOrEmpty(v) ? null : v;
            }
            if (EditingRow == -2)
                GetData().Insert(values, Done);
            else
            {
                OrderedDictionary keys = new OrderedDictionary();
                keys[KeyFieldName] = GetRowValues(EditingRow, KeyFieldName);
                GetData().Update(keys, values, RowValues(EditingRow), Done);
            }
            EditingRow = -1;
            rows = null;
        }

        protected override void PerformSelect()
        {
            if (BeforePerformDataSelect != null) BeforePerformDataSelect(this, EventArgs.Empty);
            base.PerformSelect();
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            base.PerformDataBinding(data);
            rows = data == null ? new List<DataRowView>() : data.Cast<DataRowView>().ToList();
            shown = null;
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            markupColumns = columns.Count;
        }

        // Columns and settings as one compressed string: Mono's view state pads each serialized object it does not know.
        protected override object SaveViewState()
        {
            MemoryStream stream = new MemoryStream();
            using (GZipStream zip = new GZipStream(stream, CompressionMode.Compress))
                new BinaryFormatter().Serialize(zip, new object[] { columns.ToArray(), settings, settingsText, settingsDetail, settingsPager,
                settingsBehavior, settingsEditing, settingsLoadingPanel, settingsCustomizationWindow, settingsCookies });
            return new Pair(base.SaveViewState(), Convert.ToBase64String(stream.ToArray()));
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            object[] s = (object[])new BinaryFormatter().Deserialize(
                new GZipStream(new MemoryStream(Convert.FromBase64String((string)state.Second)), CompressionMode.Decompress));
            GridViewColumn[] saved = (GridViewColumn[])s[0];
            for (int i = 0; i < markupColumns; i++) columns[i].Visible = saved[i].Visible;
            columns.AddRange(saved.Skip(markupColumns));
            settings = (ASPxGridViewSettings)s[1];
            settingsText = (ASPxGridViewTextSettings)s[2];
            settingsDetail = (ASPxGridViewDetailSettings)s[3];
            settingsPager = (ASPxGridViewPagerSettings)s[4];
            settingsBehavior = (ASPxGridViewBehaviorSettings)s[5];
            settingsEditing = (ASPxGridViewEditingSettings)s[6];
            settingsLoadingPanel = (ASPxGridViewLoadingPanelSettings)s[7];
            settingsCustomizationWindow = (ASPxGridViewCustomizationWindowSettings)s[8];
            settingsCookies = (ASPxGridViewCookiesSettings)s[9];
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int focused;
            bool moved = int.TryParse(postCollection[postDataKey], out focused) && focused != FocusedRowIndex;
            if (moved) FocusedRowIndex = focused;
            NameValueCollection filter = HttpUtility.ParseQueryString(Filter);
            foreach (GridViewDataColumn c in FilterColumns())
            {
                string v = postCollection[UniqueID + "$f" + c.FieldName];
                if (v == "") filter.Remove(c.FieldName);
                else if (v != null) filter[c.FieldName] = v;
            }
            if (filter.ToString() != Filter) SetFilter(filter.ToString());
            return moved;
        }

        public void RaisePostDataChangedEvent()
        {
            if (FocusedRowChanged != null) FocusedRowChanged(this, EventArgs.Empty);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (eventArgument == "") return; // a click on a row: the hidden field has focused it
            int i;
            int.TryParse(eventArgument.Substring(1), out i);
            switch (eventArgument[0])
            {
                case 'E': FocusedRowIndex = i; StartEdit(i); break;
                case 'D': DeleteRow(i); break;
                case 'U': Update(); break;
                case 'C': EditingRow = -1; break;
                case 'P': PageIndex = i; FocusedRowIndex = i * PageRows; break;
                case 'Z': SetFilter(""); break;
                case 'X':
                    // Expanding a row collapses any other, whether or not
                    // AllowOnlyOneMasterRowExpanded is set. DevExpress lets several rows stay
                    // expanded when that setting is false.
                    ExpandedKey = i == ExpandedIndex() ? null : GetRowValues(i, KeyFieldName);
                    ChildControlsCreated = false;
                    break;
            }
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            detail = null;
            if (ExpandedKey != null && templates.DetailRow != null)
            {
                detail = new GridViewDetailRowTemplateContainer(-1, ExpandedKey) { ID = "detail" };
                templates.DetailRow.InstantiateIn(detail);
                Controls.Add(detail);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.GetPostBackEventReference(this, "");
            if (!Page.IsPostBack && StoreFilter && Page.Request.Cookies[settingsCookies.CookiesID] != null)
                SetFilter(HttpUtility.UrlDecode(Page.Request.Cookies[settingsCookies.CookiesID].Value));
            if (PageIndex * PageRows >= Rows.Count) PageIndex = (Math.Max(Rows.Count, 1) - 1) / PageRows;
            if (detail != null && (detail.VisibleIndex = ExpandedIndex()) < 0)
            {
                Controls.Remove(detail); // its row is gone
                detail = null;
                ExpandedKey = null;
            }
            if (FocusedRowIndex >= Rows.Count) FocusedRowIndex = Rows.Count - 1;
            if (FocusedRowIndex < 0 && Rows.Count > 0) FocusedRowIndex = 0;
            foreach (GridViewDataColumn c in VisibleColumns().OfType<GridViewDataColumn>().Where(c => c.DataItemTemplate != null))
            {
                GridViewDataItemTemplateContainer[] cells = new GridViewDataItemTemplateContainer[Rows.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = new GridViewDataItemTemplateContainer(i, Rows[i]) { EnableViewState = false }; // made anew each request
                    c.DataItemTemplate.InstantiateIn(cells[i]);
                    Controls.Add(cells[i]);
                    cells[i].DataBind();
                }
                cellTemplates[c] = cells;
            }
            // The client object has only SetFocusedRowIndex, which writes the hidden field without
            // highlighting the row or posting back. DevExpress's client grid object has many more
            // members and moves the focus at once.
            if (ClientInstanceName != null)
                Page.ClientScript.RegisterStartupScript(GetType(), UniqueID, string.Format(
                    "window.{0}={{SetFocusedRowIndex:function(i){{document.getElementsByName('{1}')[0].value=i;}}}};", ClientInstanceName, UniqueID), true);
        }

        int ExpandedIndex()
        {
            return ExpandedKey == null ? -1 : Rows.FindIndex(r => Convert.ToString(r[KeyFieldName]) == Convert.ToString(ExpandedKey));
        }

        IEnumerable<GridViewDataColumn> FilterColumns()
        {
            return settings.ShowFilterRow ? VisibleColumns().OfType<GridViewDataColumn>().Where(c => c.FieldName != null) : new GridViewDataColumn[0];
        }

        List<GridViewColumn> VisibleColumns()
        {
            return columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? 1000 + columns.IndexOf(c) : c.VisibleIndex).ToList();
        }

        IEnumerable<GridViewDataColumn> EditColumns()
        {
            return columns.OfType<GridViewDataColumn>().Where(c => c.EditFormSettings.Visible == DefaultBoolean.True
                || (c.EditFormSettings.Visible == DefaultBoolean.Default && c.Visible));
        }

        string Link(string argument, string text)
        {
            return string.Format("<a href=\"{0}\">{1}</a> ", Page.ClientScript.GetPostBackClientHyperlink(this, argument), HttpUtility.HtmlEncode(text));
        }

        IEnumerable Items(ComboBoxProperties p)
        {
            if (string.IsNullOrEmpty(p.DataSourceID))
                return p.DataSource is IListSource ? ((IListSource)p.DataSource).GetList() : (IEnumerable)p.DataSource ?? new object[0];
            Control source = null;
            for (Control n = NamingContainer; source == null && n != null; n = n.NamingContainer) source = n.FindControl(p.DataSourceID);
            IEnumerable items = null;
            ((IDataSource)source).GetView("").Select(DataSourceSelectArguments.Empty, data => items = data);
            return items;
        }

        string Format(GridViewDataColumn c, object value)
        {
            if (value == null || value is DBNull) return "";
            if (c is GridViewDataComboBoxColumn)
            {
                ComboBoxProperties p = ((GridViewDataComboBoxColumn)c).PropertiesComboBox;
                foreach (object item in Items(p))
                    if (Convert.ToString(DataBinder.GetPropertyValue(item, p.ValueField)) == Convert.ToString(value))
                        return Convert.ToString(DataBinder.GetPropertyValue(item, p.TextField));
            }
            if (c is GridViewDataDateColumn && value is DateTime && ((GridViewDataDateColumn)c).PropertiesDateEdit.DisplayFormatString != null)
                return ((DateTime)value).ToString(((GridViewDataDateColumn)c).PropertiesDateEdit.DisplayFormatString);
            return Convert.ToString(value);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            List<GridViewColumn> visible = VisibleColumns();
            writer.Write("<div id=\"{0}\"><input type=\"hidden\" name=\"{1}\" value=\"{2}\" />", ClientID, UniqueID, FocusedRowIndex);
            // The title shows whenever a Title is set, even with ShowTitlePanel false. DevExpress
            // shows the title panel only when ShowTitlePanel is true.
            if (settings.ShowTitlePanel || settingsText.Title != null) writer.Write("<div><b>{0}</b></div>", HttpUtility.HtmlEncode(settingsText.Title));
            writer.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr>");
            if (settingsDetail.ShowDetailRow) writer.Write("<th></th>");
            // Headers are plain text with no sorting or column dragging. In DevExpress, clicking a
            // header sorts by that column.
            foreach (GridViewColumn c in visible) writer.Write("<th>{0}</th>", HttpUtility.HtmlEncode(c.Caption));
            writer.Write("</tr>");
            if (settings.ShowFilterRow) RenderFilterRow(writer, visible);
            string focus = "var f=document.getElementsByName('" + UniqueID + "')[0];f.value={0};" + Page.ClientScript.GetPostBackEventReference(this, "");
            int expanded = ExpandedIndex();
            for (int i = PageIndex * PageRows; i < Math.Min(Rows.Count, (PageIndex + 1) * PageRows); i++)
            {
                // The focused row is highlighted and posted even when AllowFocusedRow is false. In
                // DevExpress the focused row is only shown when that setting is on.
                writer.Write("<tr{0} onclick=\"if(!/^(INPUT|A|SELECT|TEXTAREA)$/.test(event.target.tagName)){{{1}}}\">",
                    i == FocusedRowIndex ? " class=\"focused\" style=\"background:#cde\"" : "", HttpUtility.HtmlAttributeEncode(string.Format(focus, i)));
                if (settingsDetail.ShowDetailRow) writer.Write("<td>{0}</td>", Link("X" + i, i == expanded ? "-" : "+"));
                foreach (GridViewColumn c in visible)
                {
                    writer.Write("<td>");
                    GridViewCommandColumn command = c as GridViewCommandColumn;
                    GridViewDataColumn data = c as GridViewDataColumn;
                    if (command != null)
                    {
                        if (command.EditButton.Visible) writer.Write(Link("E" + i, command.EditButton.Text));
                        if (command.DeleteButton.Visible) writer.Write(Link("D" + i, command.DeleteButton.Text));
                    }
                    else if (cellTemplates.ContainsKey(c))
                        cellTemplates[c][i].RenderControl(writer);
                    else
                        writer.Write(HttpUtility.HtmlEncode(Format(data, Rows[i][data.FieldName])));
                    writer.Write("</td>");
                }
                writer.Write("</tr>");
                if (i == expanded && detail != null)
                {
                    writer.Write("<tr><td colspan=\"{0}\">", visible.Count + 1);
                    detail.RenderControl(writer);
                    writer.Write("</td></tr>");
                }
            }
            writer.Write("</table>");
            // With ShowFilterBar set to Visible, the bar still appears only while a filter is set,
            // and FilterBarCreateFilter is never used. DevExpress shows the bar at all times in
            // that mode.
            if (Filter != "" && settings.ShowFilterBar != GridViewStatusBarMode.Hidden)
            {
                NameValueCollection filter = HttpUtility.ParseQueryString(Filter);
                writer.Write("<div class=\"filterbar\">{0} {1}</div>", HttpUtility.HtmlEncode(string.Join(" And ", filter.AllKeys.Select(f =>
                    string.Format(FilteredColumn(f) is GridViewDataComboBoxColumn ? "[{0}] = '{1}'" : "[{0}] Begins with '{1}'", FilteredColumn(f).Caption, filter[f])))),
                    Link("Z", settingsText.FilterBarClear ?? "Clear"));
            }
            if (PageRows < Rows.Count) RenderPager(writer);
            // The edit form is always this fixed-position box, whatever SettingsEditing.Mode says,
            // and PopupEditFormWidth is not applied. DevExpress edits inline or in a form inside
            // the grid in its other modes.
            if (EditingRow != -1) RenderEditForm(writer);
            writer.Write("</div>");
        }

        // Under the headers: a drop-down of its items for a combo-box column, a text box for any other data column.
        void RenderFilterRow(HtmlTextWriter writer, List<GridViewColumn> visible)
        {
            NameValueCollection filter = HttpUtility.ParseQueryString(Filter);
            string post = HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "F"));
            writer.Write("<tr class=\"filterrow\">");
            if (settingsDetail.ShowDetailRow) writer.Write("<td></td>");
            foreach (GridViewColumn c in visible)
            {
                writer.Write("<td>");
                if (FilterColumns().Contains(c))
                {
                    string name = UniqueID + "$f" + ((GridViewDataColumn)c).FieldName, value = filter[((GridViewDataColumn)c).FieldName] ?? "";
                    if (c is GridViewDataComboBoxColumn)
                        RenderSelect(writer, name, ((GridViewDataComboBoxColumn)c).PropertiesComboBox, value, " onchange=\"" + post + "\"");
                    else
                        writer.Write("<input name=\"{0}\" value=\"{1}\" onchange=\"{2}\" onkeydown=\"if(event.keyCode==13){{{2};return false;}}\" />",
                            name, HttpUtility.HtmlAttributeEncode(value), post);
                }
                writer.Write("</td>");
            }
            writer.Write("</tr>");
        }

        // Previous, at most NumericButtonCount page numbers around the current one, next.
        void RenderPager(HtmlTextWriter writer)
        {
            int pages = (Rows.Count - 1) / PageRows + 1, count = settingsPager.NumericButtonCount > 0 ? settingsPager.NumericButtonCount : 10;
            int first = Math.Max(0, Math.Min(PageIndex - count / 2, pages - count));
            writer.Write("<div class=\"pager\">");
            if (PageIndex > 0) writer.Write(Link("P" + (PageIndex - 1), "<"));
            for (int p = first; p < Math.Min(pages, first + count); p++)
                writer.Write(p == PageIndex ? "<b>" + (p + 1) + "</b> " : Link("P" + p, (p + 1).ToString()));
            if (PageIndex < pages - 1) writer.Write(Link("P" + (PageIndex + 1), ">"));
            writer.Write("</div>");
        }

        // its items, the one whose value is given selected; an empty item first where they have none
        void RenderSelect(HtmlTextWriter writer, string name, ComboBoxProperties p, string value, string attributes)
        {
            List<string[]> items = Items(p).Cast<object>().Select(item => new[] { Convert.ToString(DataBinder.GetPropertyValue(item, p.ValueField)),
                Convert.ToString(DataBinder.GetPropertyValue(item, p.TextField)) }).ToList();
            if (!items.Any(item => item[0] == "")) items.Insert(0, new[] { "", "" });
            writer.Write("<select name=\"{0}\"{1}>", name, attributes);
            foreach (string[] item in items)
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", HttpUtility.HtmlAttributeEncode(item[0]), item[0] == value ? " selected=\"selected\"" : "",
                    HttpUtility.HtmlEncode(item[1]));
            writer.Write("</select>");
        }

        // The popup edit form: an editor per column when the grid's DataSourceID can update, else the row read-only.
        void RenderEditForm(HtmlTextWriter writer)
        {
            bool editable = !string.IsNullOrEmpty(DataSourceID);
            writer.Write("<div class=\"editform\" style=\"position:fixed;top:60px;left:25%;background:#fff;border:1px solid #888;padding:10px\"><b>{0}</b><table>",
                HttpUtility.HtmlEncode(settingsText.PopupEditFormCaption ?? "Edit"));
            foreach (GridViewDataColumn c in EditColumns())
            {
                object value = EditingRow >= 0 ? GetRowValues(EditingRow, c.FieldName) : null;
                string name = UniqueID + "$e" + columns.IndexOf(c);
                writer.Write("<tr><td>{0}:</td><td>", HttpUtility.HtmlEncode(c.Caption));
                if (!editable)
                    writer.Write(HttpUtility.HtmlEncode(Format(c, value)));
                else if (c is GridViewDataComboBoxColumn)
                    RenderSelect(writer, name, ((GridViewDataComboBoxColumn)c).PropertiesComboBox, Convert.ToString(value), "");
                else
                    writer.Write("<input name=\"{0}\" value=\"{1}\" />", name, HttpUtility.HtmlAttributeEncode(Convert.ToString(value)));
                writer.Write("</td></tr>");
            }
            writer.Write("</table>");
            if (editable) writer.Write(Link("U", settingsText.CommandUpdate ?? "Update"));
            writer.Write(Link("C", settingsText.CommandCancel ?? "Cancel"));
            writer.Write("</div>");
        }
    }
}
