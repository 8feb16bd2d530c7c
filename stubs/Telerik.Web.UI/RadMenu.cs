// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadMenuItemCollection : Collection<RadMenuItem> { }

    /// <summary>A menu entry. It is a Control only so that items with an ID can be page fields.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadMenuItem : Control
    {
        private readonly RadMenuItemCollection items = new RadMenuItemCollection();

        public string Text { get; set; }
        public string Value { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadMenuItemCollection Items { get { return items; } }
    }

    /// <summary>Nested lists; sub-lists open on hover through a small style sheet.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadMenu : WebControl
    {
        private const string Css = "<style type=\"text/css\">"
            + "ul.rmMenu,ul.rmMenu ul{list-style:none;margin:0;padding:0}"
            + "ul.rmMenu li{position:relative}"
            + "ul.rmMenu>li{display:inline-block}"
            + "ul.rmMenu a,ul.rmMenu span{display:block;padding:4px 10px;white-space:nowrap}"
            + "ul.rmMenu ul{display:none;position:absolute;left:0;top:100%;min-width:100%;background:#fff;border:1px solid #999;z-index:1000}"
            + "ul.rmMenu ul ul{left:100%;top:0}"
            + "ul.rmMenu li:hover>ul{display:block}"
            + "</style>";

        private readonly RadMenuItemCollection items = new RadMenuItemCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadMenuItemCollection Items { get { return items; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(Css);
            RenderList(writer, items, "rmMenu");
        }

        private static void RenderList(HtmlTextWriter writer, RadMenuItemCollection list, string cssClass)
        {
            writer.Write("<ul class=\"" + cssClass + "\">");
            foreach (RadMenuItem item in list)
            {
                writer.Write("<li>");
                string text = HttpUtility.HtmlEncode(item.Text ?? "");
                if (!string.IsNullOrEmpty(item.NavigateUrl))
                {
                    writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(item.NavigateUrl) + "\"");
                    if (!string.IsNullOrEmpty(item.Target))
                        writer.Write(" target=\"" + HttpUtility.HtmlAttributeEncode(item.Target) + "\"");
                    writer.Write(">" + text + "</a>");
                }
                else
                    writer.Write("<span>" + text + "</span>");
                // An item without NavigateUrl is rendered as plain text, so clicking it does
                // nothing here. In Telerik, clicking it posts back and raises the menu's ItemClick
                // event.
                if (item.Items.Count > 0) RenderList(writer, item.Items, "rmGroup");
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }
    }

    /// <summary>The grid's filter menu; this stand-in has no filtering UI, so its Items start empty.</summary>
    public class GridFilterMenu : RadMenu { }
}
