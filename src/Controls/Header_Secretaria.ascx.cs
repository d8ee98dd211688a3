namespace PROJETO
{
    // The finance module's header: its title.
    public class Header_Secretaria : System.Web.UI.UserControl { }
}
