namespace PROJETO.DataPages
{
    public partial class MesvigentePage
    {
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::Telerik.Web.UI.RadLabel labError;
        protected global::Telerik.Web.UI.RadLabel Label6;
        protected global::Telerik.Web.UI.RadLabel Label16;
        protected global::Telerik.Web.UI.RadLabel Label20;
        protected global::Telerik.Web.UI.RadLabel Label21;
        protected global::Telerik.Web.UI.RadComboBox CBMesReferencia;
        protected global::Telerik.Web.UI.RadTextBox txtAno;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox1;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox2;
        protected global::Telerik.Web.UI.RadButton Button23;
        protected global::Telerik.Web.UI.RadButton Button24;
        protected global::Telerik.Web.UI.RadGrid Grid1;
    }
}
