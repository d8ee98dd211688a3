using System.Web;
using System.Web.UI.WebControls;

// The session slot an upload control's page reads: the record's current file name.
public static class MediaHandlerHelper
{
    public static void PrepareMediaHandler(object Value, string Name, bool SaveAsFile, bool Encrypted)
    {
        if (Value == null) HttpContext.Current.Session.Remove(Name + "FileName");
        else HttpContext.Current.Session[Name + "FileName"] = Value;
    }
}

namespace PROJETO
{
    // Shows the stored file in an image, hidden when there is none or a browser can't draw it.
    public static class ImageHelper
    {
        public static void PrepareImage(string Name, string FileName, Image Image)
        {
            Image.ImageUrl = "~/Arquivos/" + FileName;
            Image.Visible = !string.IsNullOrEmpty(FileName) && System.Array.IndexOf(new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" },
                System.IO.Path.GetExtension(FileName).ToLowerInvariant()) >= 0;
        }
    }

    public static class ServerValidation
    {
        public static bool CheckNotEmpty(string Value) { return !string.IsNullOrEmpty(Value); }
    }
}
