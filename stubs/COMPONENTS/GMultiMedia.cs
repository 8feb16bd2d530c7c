// Stand-in for the outside COMPONENTS library (GMultiMedia picture field): own code written from its callers.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace COMPONENTS
{
    /// <summary>
    /// A picture field on a form. It shows the picture held as Base64 in Session[SessionKey] and
    /// puts a file uploaded with the form there, before the page handles its command.
    /// </summary>
    public class GMultiMedia : WebControl
    {
        public GMultiMedia() : base(HtmlTextWriterTag.Div) { }

        /// <summary>The session key under which the page keeps the picture.</summary>
        public string SessionKey { get; set; }

        /// <summary>True locks the field: no upload is offered.</summary>
        public bool Disabled
        {
            get { return ViewState["Disabled"] != null && (bool)ViewState["Disabled"]; }
            set { ViewState["Disabled"] = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            HttpPostedFile file = Page.Request.Files[UniqueID];
            if (file != null && file.ContentLength > 0)
            {
                byte[] data = new System.IO.BinaryReader(file.InputStream).ReadBytes(file.ContentLength);
                Page.Session[SessionKey] = Convert.ToBase64String(data);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.Form.Enctype = "multipart/form-data";
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string picture = Page.Session[SessionKey] as string;
            if (picture != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/png;base64," + picture);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "120px");
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            if (!Disabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute("accept", "image/*");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }
    }
}
