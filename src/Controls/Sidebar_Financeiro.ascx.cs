namespace PROJETO
{
    // The finance module's sidebar: links to this part's entry pages.
    public class Sidebar_Financeiro : System.Web.UI.UserControl { }
}
