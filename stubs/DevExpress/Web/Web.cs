// Stand-in for DevExpress.Web.v10.2 (DevExpress ASPxperience controls), which no registry serves.
// Only the members this site calls, each control built on the nearest System.Web control.
// Not DevExpress code: written from the site's callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Web.ASPxClasses
{
    public class CallbackEventArgsBase : EventArgs
    {
        public CallbackEventArgsBase(string parameter) { Parameter = parameter; }
        public string Parameter { get; private set; }
    }

    public delegate void CallbackEventHandlerBase(object sender, CallbackEventArgsBase e);
}

namespace DevExpress.Web.Data
{
    public class ASPxDataDeletingEventArgs : CancelEventArgs
    {
        public ASPxDataDeletingEventArgs(OrderedDictionary keys, OrderedDictionary values) { Keys = keys; Values = values; }
        public OrderedDictionary Keys { get; private set; }
        public OrderedDictionary Values { get; private set; }
    }

    public delegate void ASPxDataDeletingEventHandler(object sender, ASPxDataDeletingEventArgs e);
}

namespace DevExpress.Web.ASPxPanel
{
    public class ASPxPanel : Panel { }
}

namespace DevExpress.Web.ASPxPopupControl
{
    // Shown while ShowOnPageLoad is set (kept across postbacks); a callback raised inside it sets it, its close link clears it.
    public class ASPxPopupControl : Panel, IPostBackEventHandler
    {
        public bool ShowOnPageLoad { get { return (bool?)ViewState["Show"] ?? false; } set { ViewState["Show"] = value; } }

        public void RaisePostBackEvent(string eventArgument) { ShowOnPageLoad = false; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute("display", ShowOnPageLoad ? "block" : "none");
            writer.AddStyleAttribute("position", "fixed");
            writer.AddStyleAttribute("top", "80px");
            writer.AddStyleAttribute("left", "30%");
            writer.AddStyleAttribute("background", "#fff");
            writer.AddStyleAttribute("border", "1px solid #888");
            writer.AddStyleAttribute("padding", "10px");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The close link posts the whole page back so that RaisePostBackEvent can clear
            // ShowOnPageLoad, whereas the DevExpress close button hides the popup in the browser
            // with no round trip.
            writer.Write("<div style=\"text-align:right\"><a href=\"{0}\">&times;</a></div>", Page.ClientScript.GetPostBackClientHyperlink(this, ""));
            base.RenderContents(writer);
        }
    }
}

namespace DevExpress.Web.ASPxCallbackPanel
{
    // The client's PerformCallback(p) is a postback here: it shows the popup holding the panel and raises Callback.
    public class ASPxCallbackPanel : Panel, IPostBackEventHandler
    {
        public string ClientInstanceName { get; set; }
        public event DevExpress.Web.ASPxClasses.CallbackEventHandlerBase Callback;

        public void RaisePostBackEvent(string eventArgument)
        {
            for (Control c = Parent; c != null; c = c.Parent)
                if (c is DevExpress.Web.ASPxPopupControl.ASPxPopupControl)
                    ((DevExpress.Web.ASPxPopupControl.ASPxPopupControl)c).ShowOnPageLoad = true;
            if (Callback != null) Callback(this, new DevExpress.Web.ASPxClasses.CallbackEventArgsBase(eventArgument));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.GetPostBackEventReference(this, "");
            if (ClientInstanceName != null)
                Page.ClientScript.RegisterStartupScript(GetType(), UniqueID, string.Format(
                    "window.{0}={{PerformCallback:function(p){{__doPostBack('{1}',p);}}}};", ClientInstanceName, UniqueID), true);
        }
    }
}

namespace DevExpress.Web.ASPxTabControl
{
    public class Tab
    {
        public string Text { get; set; }
    }

    public class TabCollection : List<Tab> { }

    public class TabControlClientSideEvents
    {
        public string ActiveTabChanged { get; set; }
    }

    // The active tab travels in a hidden field; a click on a tab runs ClientSideEvents.ActiveTabChanged(s, {tab:{index}}).
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxTabControl : WebControl, IPostBackDataHandler
    {
        readonly TabCollection tabs = new TabCollection();
        readonly TabControlClientSideEvents clientSideEvents = new TabControlClientSideEvents();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TabCollection Tabs { get { return tabs; } }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabControlClientSideEvents ClientSideEvents { get { return clientSideEvents; } }

        public int ActiveTabIndex { get { return (int?)ViewState["Active"] ?? 0; } set { ViewState["Active"] = value; } }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int i;
            if (int.TryParse(postCollection[postDataKey], out i)) ActiveTabIndex = i;
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\" />", UniqueID, ActiveTabIndex);
            // The ActiveTabChanged handler gets the tab control's div as its first argument and an
            // e.tab that carries only index, unlike DevExpress, which passes the client control
            // object and a client tab object.
            for (int i = 0; i < tabs.Count; i++)
                writer.Write("<span style=\"padding:4px 10px;border:1px solid #999;cursor:pointer;font-weight:{0}\" onclick=\"" +
                    "var d=this.parentNode,t=d.getElementsByTagName('span');d.firstChild.value={1};" +
                    "for(var k=0;k&lt;t.length;k++)t[k].style.fontWeight=k=={1}?'bold':'normal';({2})(d,{{tab:{{index:{1}}}}});\">{3}</span>",
                    i == ActiveTabIndex ? "bold" : "normal", i,
                    HttpUtility.HtmlAttributeEncode(clientSideEvents.ActiveTabChanged ?? "function(s,e){}"), HttpUtility.HtmlEncode(tabs[i].Text));
        }
    }
}

namespace DevExpress.Web.ASPxMenu
{
    public class MenuItem
    {
        public MenuItem() { Enabled = true; }
        public string Text { get; set; }
        public bool Enabled { get; set; }
        public int Index { get; internal set; }
    }

    public class MenuItemCollection : List<MenuItem> { }

    public class MenuItemEventArgs : EventArgs
    {
        public MenuItemEventArgs(MenuItem item) { Item = item; }
        public MenuItem Item { get; private set; }
    }

    public delegate void MenuItemEventHandler(object source, MenuItemEventArgs e);

    // Items (text, enabled) are kept across postbacks; a click on an enabled item posts back and raises ItemClick.
    [ParseChildren(true), PersistChildren(false)]
    public class ASPxMenu : WebControl, IPostBackEventHandler
    {
        readonly MenuItemCollection items = new MenuItemCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public MenuItemCollection Items { get { return items; } }

        public event MenuItemEventHandler ItemClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            int i = int.Parse(eventArgument);
            // Index is set only here, when the item is clicked, and stays 0 on every item that has
            // not been clicked, whereas DevExpress gives each item its position in the collection
            // at all times.
            items[i].Index = i;
            if (items[i].Enabled && ItemClick != null) ItemClick(this, new MenuItemEventArgs(items[i]));
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), string.Join("\n", items.ConvertAll(i => (i.Enabled ? "1" : "0") + i.Text)));
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            string[] saved = ((string)state.Second).Split('\n');
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Enabled = saved[i][0] == '1';
                items[i].Text = saved[i].Substring(1);
            }
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i].Enabled)
                    writer.Write("<a style=\"margin:0 12px\" href=\"{0}\">{1}</a>", Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()), HttpUtility.HtmlEncode(items[i].Text));
                else
                    writer.Write("<span style=\"margin:0 12px;color:#999\">{0}</span>", HttpUtility.HtmlEncode(items[i].Text));
        }
    }
}
