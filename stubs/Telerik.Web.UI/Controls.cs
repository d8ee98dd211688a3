// Stand-in for Telerik UI for ASP.NET AJAX (commercial, not served): the controls the program uses,
// rendered as plain HTML controls that post back through ASP.NET's own mechanism.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTextBox : TextBox { }

    public class RadLabel : Label { }

    public class RadCheckBox : CheckBox { }

    // Posts back through __doPostBack with its UniqueID as the event target.
    public class RadButton : Button
    {
        public RadButton() { UseSubmitBehavior = false; }
    }

    public class RadCodeBlock : PlaceHolder { }

    public class RadStyleSheetManager : Control { }

    public class RadWindowManager : Control { }

    public class RadAjaxLoadingPanel : Control { }

    public class AjaxRequestEventArgs : EventArgs
    {
        public AjaxRequestEventArgs(string Argument) { this.Argument = Argument; }
        public string Argument { get; private set; }
    }

    // A panel whose response scripts are rendered with it; a postback aimed at it raises AjaxRequest.
    public class RadAjaxPanel : Panel, IPostBackEventHandler
    {
        public readonly List<string> ResponseScripts = new List<string>();

        public event EventHandler<AjaxRequestEventArgs> AjaxRequest;

        public void RaisePostBackEvent(string Argument)
        {
            if (AjaxRequest != null) AjaxRequest(this, new AjaxRequestEventArgs(Argument));
        }

        protected override void OnPreRender(EventArgs e)
        {
            Page.ClientScript.GetPostBackEventReference(this, "");
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (ResponseScripts.Count > 0) writer.Write("<script>" + string.Join("\n", ResponseScripts) + "</script>");
        }
    }

    public class RadComboBoxItem
    {
        public RadComboBoxItem(string Text, string Value) { this.Text = Text; this.Value = Value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class RadComboBoxDataItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public Dictionary<string, object> Context { get; set; }
        public int NumberOfItems { get; set; }
        public string Text { get; set; }
        public bool EndOfItems { get; set; }
    }

    // A <select>: items are asked for (ItemsRequested) when it renders with none; the posted value selects.
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        public readonly List<RadComboBoxItem> Items = new List<RadComboBoxItem>();

        public event EventHandler<RadComboBoxItemsRequestedEventArgs> ItemsRequested;

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string SelectedValue
        {
            get { return (string)ViewState["SelectedValue"] ?? ""; }
            set { ViewState["SelectedValue"] = value; }
        }

        public int SelectedIndex
        {
            get { return Items.FindIndex(i => i.Value == SelectedValue); }
            set { SelectedValue = value >= 0 && value < Items.Count ? Items[value].Value : ""; }
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            SelectedValue = postCollection[postDataKey];
            // Returning false means no change event ever follows a posted value; Telerik's
            // RadComboBox raises SelectedIndexChanged when the selection changes, which this stub
            // does not offer.
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Telerik raises ItemsRequested from the client's load-on-demand request as the list
            // opens or text is typed; this stub raises it at PreRender only when there are no
            // items, with Text empty and NumberOfItems 0.
            if (Items.Count == 0 && ItemsRequested != null)
            {
                var Context = new Dictionary<string, object> { { "AllowFilter", Attributes["AllowFilter"] != "False" } };
                ItemsRequested(this, new RadComboBoxItemsRequestedEventArgs { Context = Context, Text = "" });
            }
            var Selected = Items.FirstOrDefault(i => i.Value == SelectedValue);
            if (Selected != null) Text = Selected.Text;
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Select; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<option value=\"\"></option>");
            foreach (var Item in Items)
                writer.Write("<option value=\"{0}\"{1}>{2}</option>", Item.Value, Item.Value == SelectedValue ? " selected" : "", Item.Text);
        }
    }
}
