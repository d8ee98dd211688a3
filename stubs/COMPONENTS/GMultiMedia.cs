// Stand-in for the generator's upload control COMPONENTS.GMultiMedia (COMPONENTS.dll, not served): a file input whose posted file waits until the page saves.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace COMPONENTS
{
    public class GMultiMedia : WebControl
    {
        private string FileName, TempFile;

        public string SessionHandlerObjectName { get; set; }
        public bool SaveAsFile { get; set; }
        public bool EncryptedFile { get; set; }

        private static string Folder { get { return HttpContext.Current.Server.MapPath("~/Arquivos"); } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Input; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        // A file posted under this control's name: kept as a .tmp file, its stored name in the session.
        protected override void OnLoad(EventArgs e)
        {
            var Posted = Page.Request.Files[UniqueID];
            if (Page.IsPostBack && Posted != null && Posted.ContentLength > 0)
            {
                FileName = Guid.NewGuid().ToString("N") + Path.GetExtension(Posted.FileName);
                TempFile = Path.Combine(Folder, FileName + ".tmp");
                Posted.SaveAs(TempFile);
                Page.Session[SessionHandlerObjectName + "FileName"] = FileName;
            }
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            Page.Form.Enctype = "multipart/form-data";
            base.OnPreRender(e);
        }

        public void SaveFile()
        {
            if (TempFile != null) File.Move(TempFile, Path.Combine(Folder, FileName));
            TempFile = null;
        }

        public void DeleteFile()
        {
            if (TempFile != null) File.Delete(TempFile);
            TempFile = null;
        }
    }
}
