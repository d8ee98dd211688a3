/*
 * Runs an ASP.NET data page for one row of TB_MESES_FECHAMENTO_IGREJA that is picked by church,
 * month and year, where the user attaches two files and opens related report pages. OnInit
 * resolves ParamMes, ParamAno, ParamLinkRel and ParamLinkPlan from the query string, then the
 * session, then defaults. SetStartFilter combines them with the current AUX_igreja code to
 * restrict the main provider. Control text and session-held upload names go into the provider
 * item, and DefinePageContent copies stored values back into the controls. InitializeAlias copies
 * the item's columns into the *Field members and PageProvider.AliasVariables, which the button and
 * link handlers read to fill predefined processes and popup URLs.
 */
namespace PROJETO.DataPages {
    using System;
    using System.Data;
    using System.Globalization;
    using System.Net.Mail;
    using System.Data.OleDb;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Security;
    using System.Web.SessionState;
    using Telerik.Web.UI;
    using PROJETO.DataProviders;
    using System.Collections.Generic;
    using PROJETO;
    
    
    public class AnexarFechamentoPage : GeneralDataPage, IRequiresSessionState {
        
        /// <summary>
        /// Created in CreateProvider. It holds the main provider, the auxiliary providers the
        /// handlers read (AUX_igreja, AUX_TB_MES_EXTENSO, AUX_TB_MESES_FECHAMENTO_IGREJA1) and the
        /// AliasVariables dictionary that InitializeAlias rebuilds.
        /// </summary>
        protected PROJETO.DataProviders.PrvAnexarFechamentoPageProvider PageProvider;
        
        protected Telerik.Web.UI.RadStyleSheetManager styleSheetManager;
        
        protected Telerik.Web.UI.RadCodeBlock HeaderCodeBlock;
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected Telerik.Web.UI.RadCodeBlock BodyCodeBlock;
        
        protected System.Web.UI.ScriptManager MainScriptManager;
        
        protected Telerik.Web.UI.RadWindowManager WindowSettings1;
        
        /// <summary>
        /// Bound to the mesReferencia column: DefinePageContent fills it from the item, and
        /// UpdateItemFromControl and LoadItemFromControl write its text back.
        /// </summary>
        protected Telerik.Web.UI.RadTextBox RadTextBox1;
        
        /// <summary>
        /// Bound to the anoReferencia column in the same way that RadTextBox1 is bound to
        /// mesReferencia.
        /// </summary>
        protected Telerik.Web.UI.RadTextBox RadTextBox2;
        
        protected Telerik.Web.UI.RadLabel labError;
        
        protected Telerik.Web.UI.RadLabel Label2;
        
        protected Telerik.Web.UI.RadLabel Label1;
        
        protected Telerik.Web.UI.RadLabel Label4;
        
        /// <summary>
        /// Upload control for the anexoRelatorio column. Its uploaded file name is read from the
        /// session under SessionHandlerObjectName + "FileName", and its media handler key is
        /// "anexoRelatorio36461".
        /// </summary>
        protected COMPONENTS.GMultiMedia GMultiMedia1;
        
        protected System.Web.UI.WebControls.LinkButton Link1;
        
        /// <summary>
        /// Container whose CSS display ShowFormulas sets from ParamLinkRel. It is shown only when
        /// that parameter passes CheckNotEmpty.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        
        protected System.Web.UI.WebControls.LinkButton Link5;
        
        protected Telerik.Web.UI.RadLabel Label3;
        
        /// <summary>
        /// Upload control for the anexoOfx column, handled like GMultiMedia1 but under the key
        /// "anexoOfx36461".
        /// </summary>
        protected COMPONENTS.GMultiMedia GMultiMedia2;
        
        protected System.Web.UI.WebControls.LinkButton Link4;
        
        /// <summary>
        /// Container whose display is driven by ParamLinkPlan, in the same way that Div2 is driven
        /// by ParamLinkRel.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div3;
        
        protected System.Web.UI.WebControls.LinkButton Link6;
        
        protected Telerik.Web.UI.RadButton Button2;
        
        protected Telerik.Web.UI.RadButton Button1;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl LayoutContainer1;
        
        /// <summary>
        /// Preview image that Form1_LoadCompleted prepares from anexoRelatorioField.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgFoto;
        
        /// <summary>
        /// Preview image that Form1_LoadCompleted prepares from anexoOfxField.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgFoto1;
        
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected Telerik.Web.UI.RadCodeBlock EndCodeBlock;

        /// <summary>
        /// Identifiers the base page reads to locate this form, its table and its database. The
        /// FormID digits also appear as the suffix of the media handler keys used later in the
        /// class.
        /// </summary>
        public override string FormID {
            get {
                return "36461";
            }
        }
        
        public override string TableName {
            get {
                return "TB_MESES_FECHAMENTO_IGREJA";
            }
        }
        
        public override string DatabaseName {
            get {
                return "bririvik_AM";
            }
        }
        
        public override string PageName {
            get {
                return "AnexarFechamentoPage.aspx";
            }
        }
        
        public override string ProjectID {
            get {
                return "25BD3B22";
            }
        }
        
        public override string TableParameters {
            get {
                return "false";
            }
        }
        
        /// <summary>
        /// Insert is always allowed here, and OpenInEditMode below is always true. The page
        /// therefore opens ready to edit rather than read-only.
        /// </summary>
        public override bool PageInsert {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Edit, insert and delete permission is delegated to the base validation methods each time
        /// the property is read, so the result is not cached.
        /// </summary>
        public override bool CanEdit {
            get {
                return UpdateValidation();
            }
        }
        
        public override bool CanInsert {
            get {
                return InsertValidation();
            }
        }
        
        public override bool CanDelete {
            get {
                return DeleteValidation();
            }
        }
        
        public override bool CanView {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// With this true, the page starts in an editable state instead of ViewRecord. That affects
        /// every PageState check in UpdateItemFromControl, LoadItemFromControl and
        /// Form1_LoadCompleted.
        /// </summary>
        public override bool OpenInEditMode {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Builds the WHERE text that limits the main provider to one church, month and year. Both
        /// month and year must be non-empty. Otherwise, or on any exception, the filter becomes "1
        /// = 2", which matches no rows, so the page never shows an arbitrary record.
        /// </summary>
        public override void SetStartFilter() {
            try {
                if (!string.IsNullOrEmpty(ParamMes) && !string.IsNullOrEmpty(ParamAno)) {
                    // The church code comes from the current AUX_igreja item, not from the query
                    // string. If that item is not loaded, the indexer or GetFormattedValue throws
                    // and the catch below applies the empty filter. Month and year are passed to
                    // Dao.ToSql as Double, so "3" is sent as a number, not as quoted text.
                    PageProvider.MainProvider.DataProvider.StartFilter = "((" + Dao.PoeColAspas("codigoIgreja") + " = " + Dao.ToSql(PageProvider.AUX_igrejaProvider.Item["codigo"].GetFormattedValue(), COMPONENTS.Data.FieldType.String, true) + " ) and " + Dao.PoeColAspas("mesReferencia") + " = " + Dao.ToSql(ParamMes.ToString(), COMPONENTS.Data.FieldType.Double, true) + " ) and " + Dao.PoeColAspas("anoReferencia") + " = " + Dao.ToSql(ParamAno.ToString(), COMPONENTS.Data.FieldType.Double, true);
                }
                else {
                    // One of the two parameters is missing, so no row should be selected.
                    PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
                }
            }
            catch {
                // Any failure while building the filter, such as no current AUX_igreja item, also
                // yields an empty result instead of an unfiltered one.
                PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
            }
        }
        
        /// <summary>
        /// The provider must exist before any member that reads PageProvider runs, because every
        /// override below dereferences it.
        /// </summary>
        public override void CreateProvider() {
            PageProvider = new PrvAnexarFechamentoPageProvider(this);
        }
        
        private void InitializePageContent() {
        }
        
        protected override void OnInit(EventArgs e) {
            // The query string takes priority. The session is consulted only when this value is
            // null or empty.
            ParamMes = System.Web.HttpContext.Current.Request.QueryString["ParamMes"];
            try {
                // A missing session key returns null, and calling ToString on it throws. The empty
                // catch turns that case into "not found" so that the default below applies.
                if (string.IsNullOrEmpty(ParamMes)) ParamMes = System.Web.HttpContext.Current.Session["ParamMes"].ToString();
            } catch {}
             // Month and year fall back to "0" so the numeric conversions in SetParametersValues
             // and the handlers get a parseable value. The two link parameters fall back to "".
             if (string.IsNullOrEmpty(ParamMes)) ParamMes = "0";
            ParamAno = System.Web.HttpContext.Current.Request.QueryString["ParamAno"];
            try {
                if (string.IsNullOrEmpty(ParamAno)) ParamAno = System.Web.HttpContext.Current.Session["ParamAno"].ToString();
            } catch {}
             if (string.IsNullOrEmpty(ParamAno)) ParamAno = "0";
            ParamLinkRel = System.Web.HttpContext.Current.Request.QueryString["ParamLinkRel"];
            try {
                if (string.IsNullOrEmpty(ParamLinkRel)) ParamLinkRel = System.Web.HttpContext.Current.Session["ParamLinkRel"].ToString();
            } catch {}
             if (string.IsNullOrEmpty(ParamLinkRel)) ParamLinkRel = "";
            ParamLinkPlan = System.Web.HttpContext.Current.Request.QueryString["ParamLinkPlan"];
            try {
                if (string.IsNullOrEmpty(ParamLinkPlan)) ParamLinkPlan = System.Web.HttpContext.Current.Session["ParamLinkPlan"].ToString();
            } catch {}
             if (string.IsNullOrEmpty(ParamLinkPlan)) ParamLinkPlan = "";
            // The base class uses AjaxPanel for response scripts, and the handlers below add their
            // client scripts through it. It must be set before any of them run.
            this.AjaxPanel = this.MainAjaxPanel;
            // On an AJAX postback the client needs re-initialising, so InitializeClient is queued.
            // RegisterClientValidateScript is queued on every request.
            if (IsPostBack) {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
            // Errors collected in PageErrors are displayed through this label.
            this.ErrorLabel = this.labError;
            if (!PageInsert) DisableEnableContros(false);
            base.OnInit(e);
        }
        
        /// <summary>
        /// Fills the key parameters of auxiliary providers before they query. The provider is
        /// matched both by reference and by index name, so the same provider under another index is
        /// left untouched. Any exception is swallowed, which leaves those parameters unset.
        /// </summary>
        public override void SetParametersValues(GeneralDataProvider Provider) {
            try {
                if (Provider == PageProvider.AUX_TB_MES_EXTENSOProvider && Provider.IndexName == "PK_TB_MES_EXTENSO") {
                    Provider.Parameters["Mes"].Parameter.SetValue(Convert.ToDouble(ParamMes));
                }
                // The related row in AUX_TB_MESES_FECHAMENTO_IGREJA1 is located with the main
                // record's composite key of church code, month and year. Each part is copied only
                // when the main provider has a current item.
                if (Provider == PageProvider.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider && Provider.IndexName == "PK_TB_MESES_FECHAMENTO_IGREJA") {
                    // Each key part is guarded separately against a missing main item. Without a
                    // current item all three parameters keep their previous values.
                    if (PageProvider.MainProvider.DataProvider.Item != null) {
                        Provider.Parameters["codigoIgreja"].Parameter.SetValue(PROJETO.Utility.FixValue<string>(PageProvider.MainProvider.DataProvider.Item["codigoIgreja"].GetValue()));
                    }
                    if (PageProvider.MainProvider.DataProvider.Item != null) {
                        Provider.Parameters["mesReferencia"].Parameter.SetValue(PROJETO.Utility.FixValue<double>(PageProvider.MainProvider.DataProvider.Item["mesReferencia"].GetValue()));
                    }
                    if (PageProvider.MainProvider.DataProvider.Item != null) {
                        Provider.Parameters["anoReferencia"].Parameter.SetValue(PROJETO.Utility.FixValue<double>(PageProvider.MainProvider.DataProvider.Item["anoReferencia"].GetValue()));
                    }
                }
            } catch {}
        }
        
        /// <summary>
        /// Copies control values into an existing item. The copy happens only on a postback outside
        /// ViewRecord, because on the first request the controls hold no user input yet.
        /// InitializeAlias runs in every case, so the alias values follow the item even when no
        /// fields were copied.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
            // On the first GET the controls are still empty, and writing them would blank the
            // stored month, year and attachments.
            if (PageState != FormStateEnum.ViewRecord && IsPostBack) {
                // The upload control leaves the chosen file name in the session. A missing entry
                // is stored as an empty string rather than null, so an item saved with no upload
                // has "" in the attachment column.
                Item.SetFieldValue(Item["anexoRelatorio"], Session[GMultiMedia1.SessionHandlerObjectName + "FileName"] == null? "" : Session[GMultiMedia1.SessionHandlerObjectName + "FileName"]);
                Item.SetFieldValue(Item["anexoOfx"], Session[GMultiMedia2.SessionHandlerObjectName + "FileName"] == null? "" : Session[GMultiMedia2.SessionHandlerObjectName + "FileName"]);
                // The month and year text boxes carry masks. Their raw text is handed to
                // SetFieldValue, which receives a third argument of false here.
                Item.SetFieldValue(Item["mesReferencia"], this.RadTextBox1.Text, false);
                Item.SetFieldValue(Item["anoReferencia"], this.RadTextBox2.Text, false);
            }
            // The alias fields are refreshed from the updated item, so later handlers see the new
            // values.
            InitializeAlias(Item);
        }
        
        /// <summary>
        /// Produces the item to validate or save. Outside ViewRecord it is a new provider item
        /// filled from the controls and session. In ViewRecord it is the stored record at
        /// PageNumber. Validation errors are added to PageErrors, and the item is returned even
        /// when it has errors.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            GeneralDataProviderItem CurrentItem = PageProvider.GetDataProviderItem(this.DataProvider);
            // Fills the same four fields that UpdateItemFromControl fills, but without the
            // IsPostBack check. The GET/postback distinction therefore does not apply here.
            if (PageState != FormStateEnum.ViewRecord) {
                CurrentItem.SetFieldValue(CurrentItem["anexoRelatorio"], Session[GMultiMedia1.SessionHandlerObjectName + "FileName"] == null? "" : Session[GMultiMedia1.SessionHandlerObjectName + "FileName"]);
                CurrentItem.SetFieldValue(CurrentItem["anexoOfx"], Session[GMultiMedia2.SessionHandlerObjectName + "FileName"] == null? "" : Session[GMultiMedia2.SessionHandlerObjectName + "FileName"]);
                CurrentItem.SetFieldValue(CurrentItem["mesReferencia"], this.RadTextBox1.Text, false);
                CurrentItem.SetFieldValue(CurrentItem["anoReferencia"], this.RadTextBox2.Text, false);
            }
            else {
                // When only viewing, the current stored record is reread instead of trusting the
                // controls. SelectItem may return null, which the null check before PageErrors.Add
                // handles.
                CurrentItem = PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.Current);
            }
            // InitializeAlias has to run before Validate, because validation rules can read
            // AliasVariables. Auxiliary tables are filled only for inserts, where their values are
            // not yet loaded.
            if (EnableValidation) {
                InitializeAlias(CurrentItem);
                if (PageState == FormStateEnum.Insert) {
                    FillAuxiliarTables();
                }
                PageProvider.Validate(CurrentItem);
            }
            // Errors from this item are merged into the page's error list, so callers check
            // PageErrors rather than the return value.
            if (CurrentItem != null) this.PageErrors.Add(CurrentItem.Errors);
            return CurrentItem;
        }
        
        /// <summary>
        /// The vis_ and inv_ methods are evaluated in pairs by ShowFormulas, where a thrown
        /// exception means "leave the style unchanged". For Div2, when CheckNotEmpty(ParamLinkRel)
        /// is false, vis_ returns "none" and inv_ throws, so the display stays "none". When it is
        /// true, vis_ throws and inv_ returns "block".
        /// </summary>
        public string vis_FormulaDiv2() {
            if (!PROJETO.ServerValidation.CheckNotEmpty(ParamLinkRel)) {
                return bool.Parse("false")? "block":"none";
            }
            else throw new Exception();
        }
        
        public string inv_FormulaDiv2() {
            if (PROJETO.ServerValidation.CheckNotEmpty(ParamLinkRel)) {
                return bool.Parse("true")? "block":"none";
            }
            else throw new Exception();
        }
        
        /// <summary>
        /// Applies the same paired logic to Div3 using ParamLinkPlan. An empty plan link leaves
        /// Div3 at "none", and a non-empty one sets it to "block".
        /// </summary>
        public string vis_FormulaDiv3() {
            if (!PROJETO.ServerValidation.CheckNotEmpty(ParamLinkPlan)) {
                return bool.Parse("false")? "block":"none";
            }
            else throw new Exception();
        }
        
        public string inv_FormulaDiv3() {
            if (PROJETO.ServerValidation.CheckNotEmpty(ParamLinkPlan)) {
                return bool.Parse("true")? "block":"none";
            }
            else throw new Exception();
        }
        
        /// <summary>
        /// Both month and year boxes get the same mask pattern with a length of 25.
        /// </summary>
        public override void DefineMask() {
            Mask.SetMask(this.RadTextBox1, "9.999.999.999.999.999.999", 25, true);
            Mask.SetMask(this.RadTextBox2, "9.999.999.999.999.999.999", 25, true);
        }
        
        public override void DefineStartScripts() {
        }
        
        /// <summary>
        /// The Action argument is not read. Every call marks the two upload controls and the two
        /// text boxes with EnableEdit="True".
        /// </summary>
        public override void DisableEnableContros(bool Action) {
            this.GMultiMedia1.Attributes.Add("EnableEdit", "True");
            this.GMultiMedia2.Attributes.Add("EnableEdit", "True");
            this.RadTextBox1.Attributes.Add("EnableEdit", "True");
            this.RadTextBox2.Attributes.Add("EnableEdit", "True");
        }
        
        /// <summary>
        /// Blanks the month and year boxes. When ShouldClearFields is true, it also resets both
        /// media handlers to no value under the same keys DefinePageContent uses. If those keys
        /// change in one place, they must change in the other.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields) {
            this.RadTextBox1.Text = "";
            this.RadTextBox2.Text = "";
            if (ShouldClearFields) {
                 // The null value, with true and false for the two flags, resets the handler for a
                 // new, empty attachment.
                 global::MediaHandlerHelper.PrepareMediaHandler(null, "anexoRelatorio36461", true, false);
                 global::MediaHandlerHelper.PrepareMediaHandler(null, "anexoOfx36461", true, false);
            }
            if (!PageInsert && PageState == FormStateEnum.ViewRecord) DisableEnableContros(false);            
            else DisableEnableContros(true);        
        }
        
        public override void ShowInitialValues() {
        }
        
        /// <summary>
        /// OnCommiting calls SaveFile and OnRollbacking calls DeleteFile on both upload controls.
        /// As a result, the attachment files follow the outcome of the data transaction.
        /// </summary>
        public override void OnCommiting() {
            this.GMultiMedia1.SaveFile();
            this.GMultiMedia2.SaveFile();
        }
        
        public override void OnRollbacking() {
            this.GMultiMedia1.DeleteFile();
            this.GMultiMedia2.DeleteFile();
        }
        
        public override void PageEdit() {
            base.PageEdit();
        }
        
        /// <summary>
        /// Refreshes the labels and the link containers after data has loaded. Label text has only
        /// "&lt;" and "&gt;" escaped to entities, so markup typed into a label renders as text.
        /// </summary>
        public override void ShowFormulas() {
            this.Label2.Text = this.Label2.Text.Replace("<", "&lt;");
            this.Label2.Text = this.Label2.Text.Replace(">", "&gt;");
            try {
                // The heading combines the month name and the year from the alias fields. With no
                // loaded item, ExtensoMesField is "" and anoReferenciaField is 0, so the heading
                // ends in "mês: /0". Any exception leaves the label empty.
                this.Label1.Text = "Anexos - Referente ao mês: " + this.ExtensoMesField + "/" + this.anoReferenciaField;
            }
            catch {
                this.Label1.Text = "";
            }
            // Removes the culture's text for NaN from the heading.
            this.Label1.Text = this.Label1.Text.Replace(Double.NaN.ToString(), "");
            this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
            this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
            this.Label4.Text = this.Label4.Text.Replace("<", "&lt;");
            this.Label4.Text = this.Label4.Text.Replace(">", "&gt;");
            this.Label3.Text = this.Label3.Text.Replace("<", "&lt;");
            this.Label3.Text = this.Label3.Text.Replace(">", "&gt;");
            // The vis_ call runs first and the inv_ call second. Whichever of the two does not
            // throw decides the final display, as traced above vis_FormulaDiv2.
            try {
                this.Div2.Style["display"] = vis_FormulaDiv2();
            }
            catch {
            }
            try {
                this.Div2.Style["display"] = inv_FormulaDiv2();
            }
            catch {
            }
            // The same two-step evaluation decides Div3 from ParamLinkPlan.
            try {
                this.Div3.Style["display"] = vis_FormulaDiv3();
            }
            catch {
            }
            try {
                this.Div3.Style["display"] = inv_FormulaDiv3();
            }
            catch {
            }
        }
        
        /// <summary>
        /// Loads a stored item into the page. It prepares both media handlers with the stored
        /// attachment, or with null when there is none, using each control's own SaveAsFile and
        /// EncryptedFile settings. It then fills the month and year boxes and applies the masks to
        /// the new text. base.DefinePageContent runs last.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item) {
            // The null check on Item comes first, because reading Item["anexoRelatorio"] on a null
            // item would throw.
            if (Item != null && Item["anexoRelatorio"].GetValue() != null)  {
                 global::MediaHandlerHelper.PrepareMediaHandler(Item["anexoRelatorio"].GetValue(), "anexoRelatorio36461", GMultiMedia1.SaveAsFile, GMultiMedia1.EncryptedFile);
            }
            else {
                 global::MediaHandlerHelper.PrepareMediaHandler(null, "anexoRelatorio36461", GMultiMedia1.SaveAsFile, GMultiMedia1.EncryptedFile);
            }
            if (Item != null && Item["anexoOfx"].GetValue() != null)  {
                 global::MediaHandlerHelper.PrepareMediaHandler(Item["anexoOfx"].GetValue(), "anexoOfx36461", GMultiMedia2.SaveAsFile, GMultiMedia2.EncryptedFile);
            }
            else {
                 global::MediaHandlerHelper.PrepareMediaHandler(null, "anexoOfx36461", GMultiMedia2.SaveAsFile, GMultiMedia2.EncryptedFile);
            }
            // Each box falls back to "" both for a null item and for any exception while
            // formatting the column.
            try {
                if (Item != null) {
                    this.RadTextBox1.Text = Item["mesReferencia"].GetFormattedValue();
                }
                else {
                    this.RadTextBox1.Text = "";
                }
            }
            catch {
                this.RadTextBox1.Text = "";
            }
            try {
                if (Item != null) {
                    this.RadTextBox2.Text = Item["anoReferencia"].GetFormattedValue();
                }
                else {
                    this.RadTextBox2.Text = "";
                }
            }
            catch {
                this.RadTextBox2.Text = "";
            }
            // Masks are applied after the text is set, so the formatted values are shown with the
            // mask.
            ApplyMasks(RadTextBox1);
            ApplyMasks(RadTextBox2);
            InitializePageContent();
            base.DefinePageContent(Item);
        }
        
        /// <summary>
        /// These members hold typed copies of the current item's columns. InitializeAlias writes
        /// them and publishes them through AliasVariables, and handlers read them directly or
        /// through that dictionary. Each one falls back to the value it is initialised with here
        /// when the column is missing or fails to parse.
        /// </summary>
        public long mesReferenciaField = 0;
        
        public long anoReferenciaField = 0;
        
        public string codigoIgrejaField = "";
        
        public string IgrejaField = "";
        
        public bool EntregueIgrejaField = false;
        
        public bool recebidoIDPBAMField = false;
        
        public string ExtensoMesField = "";
        
        /// <summary>
        /// Null here means the date column was missing or could not be parsed in the current
        /// culture.
        /// </summary>
        public System.Nullable<System.DateTime> dataEntregueField = new System.Nullable<System.DateTime>();
        
        public System.Nullable<System.DateTime> dataRecebidoField = new System.Nullable<System.DateTime>();
        
        public string anexoRelatorioField = "";
        
        public string anexoOfxField = "";
        
        public double VALORARECEBERField = 0.0;
        
        public double VALORECEBIDOField = 0.0;
        
        public double TotalRecebidoField = 0.0;
        
        public double totalareceberField = 0.0;
        /// <summary>
        /// Page parameters set in OnInit. After OnInit, ParamMes and ParamAno are never empty,
        /// since they default to "0", and the two link parameters default to "".
        /// </summary>
        public string ParamMes = "";
        
        public string ParamAno = "";
        
        public string ParamLinkRel = "";
        
        public string ParamLinkPlan = "";
        
        /// <summary>
        /// Rebuilds AliasVariables from Item. Each column is parsed on its own, and a null item or
        /// a parse failure gives that column's default (0, "", false or null) without affecting the
        /// others. Because a fresh dictionary is created first, the Add calls below cannot meet an
        /// existing key, which would otherwise make Dictionary.Add throw.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item) {
            // Replacing the dictionary discards any values from an earlier call, so no key from a
            // previous item survives.
            this.PageProvider.AliasVariables = new Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();
            try {
                if (Item != null) {
                    // long.Parse with default settings accepts only an optional sign and digits,
                    // with surrounding whitespace allowed. A formatted value of "3" gives 3. A
                    // value carrying a group or decimal separator throws and gives 0.
                    mesReferenciaField = long.Parse(Item["mesReferencia"].GetFormattedValue());
                }
                else {
                    mesReferenciaField = 0;
                }
            }
            catch {
                mesReferenciaField = 0;
            }
            try {
                if (Item != null) {
                    anoReferenciaField = long.Parse(Item["anoReferencia"].GetFormattedValue());
                }
                else {
                    anoReferenciaField = 0;
                }
            }
            catch {
                anoReferenciaField = 0;
            }
            try {
                if (Item != null) {
                    codigoIgrejaField = Item["codigoIgreja"].GetFormattedValue();
                }
                else {
                    codigoIgrejaField = "";
                }
            }
            catch {
                codigoIgrejaField = "";
            }
            try {
                if (Item != null) {
                    IgrejaField = Item["Igreja"].GetFormattedValue();
                }
                else {
                    IgrejaField = "";
                }
            }
            catch {
                IgrejaField = "";
            }
            try {
                if (Item != null) {
                    EntregueIgrejaField = PROJETO.Utility.StringConverterToBool(Item["EntregueIgreja"].GetFormattedValue());
                }
                else {
                    EntregueIgrejaField = false;
                }
            }
            catch {
                EntregueIgrejaField = false;
            }
            try {
                if (Item != null) {
                    recebidoIDPBAMField = PROJETO.Utility.StringConverterToBool(Item["recebidoIDPBAM"].GetFormattedValue());
                }
                else {
                    recebidoIDPBAMField = false;
                }
            }
            catch {
                recebidoIDPBAMField = false;
            }
            try {
                if (Item != null) {
                    ExtensoMesField = Item["ExtensoMes"].GetFormattedValue();
                }
                else {
                    ExtensoMesField = "";
                }
            }
            catch {
                ExtensoMesField = "";
            }
            try {
                if (Item != null) {
                    // Dates and the numeric columns below are parsed in the current culture,
                    // matching the culture GetFormattedValue is expected to use. A mismatch would
                    // make every date null and every amount 0.
                    dataEntregueField = DateTime.Parse(Item["dataEntregue"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    dataEntregueField = null;
                }
            }
            catch {
                dataEntregueField = null;
            }
            try {
                if (Item != null) {
                    dataRecebidoField = DateTime.Parse(Item["dataRecebido"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    dataRecebidoField = null;
                }
            }
            catch {
                dataRecebidoField = null;
            }
            try {
                if (Item != null) {
                    anexoRelatorioField = Item["anexoRelatorio"].GetFormattedValue();
                }
                else {
                    anexoRelatorioField = "";
                }
            }
            catch {
                anexoRelatorioField = "";
            }
            try {
                if (Item != null) {
                    anexoOfxField = Item["anexoOfx"].GetFormattedValue();
                }
                else {
                    anexoOfxField = "";
                }
            }
            catch {
                anexoOfxField = "";
            }
            try {
                if (Item != null) {
                    // The four amount columns are parsed as double in the current culture, and
                    // each becomes 0 when missing or malformed.
                    VALORARECEBERField = double.Parse(Item["VALORARECEBER"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    VALORARECEBERField = 0;
                }
            }
            catch {
                VALORARECEBERField = 0;
            }
            try {
                if (Item != null) {
                    VALORECEBIDOField = double.Parse(Item["VALORECEBIDO"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    VALORECEBIDOField = 0;
                }
            }
            catch {
                VALORECEBIDOField = 0;
            }
            try {
                if (Item != null) {
                    TotalRecebidoField = double.Parse(Item["TotalRecebido"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    TotalRecebidoField = 0;
                }
            }
            catch {
                TotalRecebidoField = 0;
            }
            try {
                if (Item != null) {
                    totalareceberField = double.Parse(Item["totalareceber"].GetFormattedValue(), CultureInfo.CurrentCulture);
                }
                else {
                    totalareceberField = 0;
                }
            }
            catch {
                totalareceberField = 0;
            }
            // The dictionary keys match the member names, and handlers look values up by these
            // exact strings, so renaming a key here breaks those lookups.
            this.PageProvider.AliasVariables.Add("mesReferenciaField", this.mesReferenciaField);
            this.PageProvider.AliasVariables.Add("anoReferenciaField", this.anoReferenciaField);
            this.PageProvider.AliasVariables.Add("codigoIgrejaField", this.codigoIgrejaField);
            this.PageProvider.AliasVariables.Add("IgrejaField", this.IgrejaField);
            this.PageProvider.AliasVariables.Add("EntregueIgrejaField", this.EntregueIgrejaField);
            this.PageProvider.AliasVariables.Add("recebidoIDPBAMField", this.recebidoIDPBAMField);
            this.PageProvider.AliasVariables.Add("ExtensoMesField", this.ExtensoMesField);
            this.PageProvider.AliasVariables.Add("dataEntregueField", this.dataEntregueField);
            this.PageProvider.AliasVariables.Add("dataRecebidoField", this.dataRecebidoField);
            this.PageProvider.AliasVariables.Add("anexoRelatorioField", this.anexoRelatorioField);
            this.PageProvider.AliasVariables.Add("anexoOfxField", this.anexoOfxField);
            this.PageProvider.AliasVariables.Add("VALORARECEBERField", this.VALORARECEBERField);
            this.PageProvider.AliasVariables.Add("VALORECEBIDOField", this.VALORECEBIDOField);
            this.PageProvider.AliasVariables.Add("TotalRecebidoField", this.TotalRecebidoField);
            this.PageProvider.AliasVariables.Add("totalareceberField", this.totalareceberField);
            this.PageProvider.AliasVariables.Add("ParamMes", this.ParamMes);
            this.PageProvider.AliasVariables.Add("ParamAno", this.ParamAno);
            this.PageProvider.AliasVariables.Add("ParamLinkRel", this.ParamLinkRel);
            this.PageProvider.AliasVariables.Add("ParamLinkPlan", this.ParamLinkPlan);
            // The page itself is published so that processes can reach it through
            // AliasVariables["BasePage"].
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }
        
        /// <summary>
        /// Runs after a successful save. First a deletion process runs with the month, year and
        /// AUX_igreja code, then a sending process, and then the opener window is refreshed. Each
        /// step has its own try block, so a failure is reported through PageErrors and ShowErrors
        /// while the later steps still run.
        /// </summary>
        protected void ___Form1_OnSaveSucceeded(GeneralDataProviderItem Item) {
            try {
                PROJETO.DataProviders.Processo_Excluir_Rel_Fechamento_EstadualProcessProvider _Processo_Excluir_Rel_Fechamento_EstadualProcess_ = new PROJETO.DataProviders.Processo_Excluir_Rel_Fechamento_EstadualProcessProvider(this);
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.AliasVariables.Clear();
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.AliasVariables.Add("ParamMes", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]));
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.AliasVariables.Add("ParamAno", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]));
                // The church code for this process comes from the AUX_igreja provider's current
                // item. The sending process below uses codigoIgrejaField taken from the saved item
                // instead.
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.AliasVariables.Add("ParamCodIgreja", Convert.ToString(PageProvider.AUX_igrejaProvider.Item["codigo"].GetValue()));
                _Processo_Excluir_Rel_Fechamento_EstadualProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            // The deletion process above runs before this sending process.
            try {
                PROJETO.DataProviders.Processo_Enviar_Rel_BRIRIVIKProcessProvider _Processo_Enviar_Rel_BRIRIVIKProcess_ = new PROJETO.DataProviders.Processo_Enviar_Rel_BRIRIVIKProcessProvider(this);
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables.Clear();
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables.Add("ParamAno", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]));
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables.Add("ParamMes", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]));
                // The month name comes from ExtensoMesField, so it reflects the item that
                // InitializeAlias last processed.
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables.Add("ParamMesExtenso", Convert.ToString(PageProvider.AliasVariables["ExtensoMesField"]));
                _Processo_Enviar_Rel_BRIRIVIKProcess_.AliasVariables.Add("ParamCodIgreja", Convert.ToString(PageProvider.AliasVariables["codigoIgrejaField"]));
                _Processo_Enviar_Rel_BRIRIVIKProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex1) {
                PageErrors.Add("Error", ex1.Message);
                ShowErrors();
            }
            try {
                // The script refreshes the page that opened this RadWindow. The client-side
                // try/catch makes it do nothing when the page is not inside such a window.
                this.AjaxPanel.ResponseScripts.Add("try { GetRadWindow().Caller.Refresh();} catch (e) {}");
            }
            catch (Exception ex2) {
                PageErrors.Add("Error", ex2.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Opens a popup for the file link in ParamLinkRel. On the first request the script goes
        /// out through RegisterStartupScript, and on an AJAX postback it goes through the panel's
        /// response scripts, since startup scripts are not run after partial updates. Failures in
        /// registering the script are swallowed, while failures in building the URL are reported.
        /// </summary>
        public void ___Link1_OnClick(object sender, EventArgs e) {
            try {
                string URLDestino = this.ResolveUrl("~/Finaneiro/VisualizarArquivosPage.aspx?ParamLink={ParamLink}");
                // The link value is escaped with Uri.EscapeDataString, because it is placed inside
                // a query string.
                URLDestino = URLDestino.Replace("{ParamLink}", Uri.EscapeDataString(Convert.ToString(PageProvider.AliasVariables["ParamLinkRel"])));
                try {
                    if (!IsPostBack) {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_Nova janela do Browser", "<script>NavigatePopup('" + URLDestino + "');</script>");
                    }
                    else {
                        this.AjaxPanel.ResponseScripts.Add("NavigatePopup('" + URLDestino + "');");
                    }
                }
                catch (Exception) {
                }
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        public void ___Link5_OnClick(object sender, EventArgs e) {
            try {
                string URLDestino = this.ResolveUrl("~/Relatorios/RelFechamentoCaixa.aspx?ParamAno={ParamAno}&ParamMes={ParamMes}");
                URLDestino = URLDestino.Replace("{ParamAno}", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]).ToString());
                URLDestino = URLDestino.Replace("{ParamMes}", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]).ToString());
                try {
                    if (!IsPostBack) {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_Nova janela do Browser", "<script>NavigatePopup('" + URLDestino + "');</script>");
                    }
                    else {
                        this.AjaxPanel.ResponseScripts.Add("NavigatePopup('" + URLDestino + "');");
                    }
                }
                catch (Exception) {
                }
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Does the same as the Link1 handler, but for the ParamLinkPlan file link.
        /// </summary>
        public void ___Link4_OnClick(object sender, EventArgs e) {
            try {
                string URLDestino = this.ResolveUrl("~/Finaneiro/VisualizarArquivosPage.aspx?ParamLink={ParamLink}");
                URLDestino = URLDestino.Replace("{ParamLink}", Uri.EscapeDataString(Convert.ToString(PageProvider.AliasVariables["ParamLinkPlan"])));
                try {
                    if (!IsPostBack) {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_Nova janela do Browser", "<script>NavigatePopup('" + URLDestino + "');</script>");
                    }
                    else {
                        this.AjaxPanel.ResponseScripts.Add("NavigatePopup('" + URLDestino + "');");
                    }
                }
                catch (Exception) {
                }
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Opens the accounting report for the church, year and month. The church code is read from
        /// the AUX_TB_MESES_FECHAMENTO_IGREJA1 item, which SetParametersValues keys from the main
        /// record. If that item is not loaded, the indexer throws and the error is reported.
        /// </summary>
        public void ___Link6_OnClick(object sender, EventArgs e) {
            try {
                string URLDestino = this.ResolveUrl("~/Relatorios/RelContabil.aspx?ParamIgreja={ParamIgreja}&ParamAno={ParamAno}&ParamMes={ParamMes}");
                URLDestino = URLDestino.Replace("{ParamIgreja}", Uri.EscapeDataString(Convert.ToString(PageProvider.AUX_TB_MESES_FECHAMENTO_IGREJA1Provider.Item["codigoIgreja"].GetValue())));
                URLDestino = URLDestino.Replace("{ParamAno}", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]).ToString());
                URLDestino = URLDestino.Replace("{ParamMes}", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]).ToString());
                try {
                    if (!IsPostBack) {
                        ClientScript.RegisterStartupScript(GetType(), "OnClick_Nova janela do Browser", "<script>NavigatePopup('" + URLDestino + "');</script>");
                    }
                    else {
                        this.AjaxPanel.ResponseScripts.Add("NavigatePopup('" + URLDestino + "');");
                    }
                }
                catch (Exception) {
                }
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Wraps Form1_LoadCompleted so that an exception is shown through PageErrors instead of
        /// ending the request.
        /// </summary>
        protected void ___Form1_LoadCompleted() {
            try {
                Form1_LoadCompleted();
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Closes the hosting RadWindow on the client. The client-side catch covers pages opened
        /// outside a window.
        /// </summary>
        protected void ___Button2_OnClick(object sender, EventArgs e) {
            try {
                this.AjaxPanel.ResponseScripts.Add("try { GetRadWindow().close();} catch (e) {}");
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Runs four processes in sequence and then saves the page. Each process has its own try
        /// block, so a failure is reported but does not stop the following processes or the save.
        /// </summary>
        protected void ___Button1_OnClick(object sender, EventArgs e) {
            try {
                PROJETO.DataProviders.Processo_Excluir_Rel_Fech_LocalProcessProvider _Processo_Excluir_Rel_Fech_LocalProcess_ = new PROJETO.DataProviders.Processo_Excluir_Rel_Fech_LocalProcessProvider(this);
                _Processo_Excluir_Rel_Fech_LocalProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Excluir_Rel_Fech_LocalProcess_.AliasVariables.Clear();
                // This process receives empty strings for both parameters, not the page's month
                // and year.
                _Processo_Excluir_Rel_Fech_LocalProcess_.AliasVariables.Add("ParamAno", "");
                _Processo_Excluir_Rel_Fech_LocalProcess_.AliasVariables.Add("ParamMes", "");
                _Processo_Excluir_Rel_Fech_LocalProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex) {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            try {
                PROJETO.DataProviders.Processo_Local_Rel_FechamentoProcessProvider _Processo_Local_Rel_FechamentoProcess_ = new PROJETO.DataProviders.Processo_Local_Rel_FechamentoProcessProvider(this);
                _Processo_Local_Rel_FechamentoProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Local_Rel_FechamentoProcess_.AliasVariables.Clear();
                // This process gets the alias fields as longs, which come from the last item
                // processed by InitializeAlias. The other processes get ParamMes and ParamAno
                // converted to double.
                _Processo_Local_Rel_FechamentoProcess_.AliasVariables.Add("ParamMes", mesReferenciaField);
                _Processo_Local_Rel_FechamentoProcess_.AliasVariables.Add("ParamAno", anoReferenciaField);
                _Processo_Local_Rel_FechamentoProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex1) {
                PageErrors.Add("Error", ex1.Message);
                ShowErrors();
            }
            try {
                PROJETO.DataProviders.Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcessProvider _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_ = new PROJETO.DataProviders.Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcessProvider(this);
                _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_.AliasVariables.Clear();
                _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_.AliasVariables.Add("ParamAno", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]));
                _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_.AliasVariables.Add("ParamMes", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]));
                _Processo_Excluir_MesEnviadoBRIRIVIK_LocalProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex2) {
                PageErrors.Add("Error", ex2.Message);
                ShowErrors();
            }
            try {
                PROJETO.DataProviders.Processo_Lancar_Valores_MesFech_LocalProcessProvider _Processo_Lancar_Valores_MesFech_LocalProcess_ = new PROJETO.DataProviders.Processo_Lancar_Valores_MesFech_LocalProcessProvider(this);
                _Processo_Lancar_Valores_MesFech_LocalProcess_.AliasVariables = new Dictionary<string, object>();
                _Processo_Lancar_Valores_MesFech_LocalProcess_.AliasVariables.Clear();
                _Processo_Lancar_Valores_MesFech_LocalProcess_.AliasVariables.Add("ParamMes", Convert.ToDouble(PageProvider.AliasVariables["ParamMes"]));
                _Processo_Lancar_Valores_MesFech_LocalProcess_.AliasVariables.Add("ParamAno", Convert.ToDouble(PageProvider.AliasVariables["ParamAno"]));
                _Processo_Lancar_Valores_MesFech_LocalProcess_.ExecutePreDefinedProcess();
            }
            catch (Exception ex3) {
                PageErrors.Add("Error", ex3.Message);
                ShowErrors();
            }
            try {
                // The save runs last, after all four processes have been attempted.
                Button1_OnClick(sender, e);
            }
            catch (Exception ex4) {
                PageErrors.Add("Error", ex4.Message);
                ShowErrors();
            }
        }
        
        /// <summary>
        /// Server command requests are handled locally, by passing them to
        /// ExecuteLocalCommandRequest.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        /// <summary>
        /// Maps a provider's Name to the item class it must use, together with the database name
        /// that item is created with. Checks are evaluated top to bottom, and the first one that
        /// matches returns. Names not listed fall through to the base implementation.
        /// </summary>
        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider) {
            if (Provider.Name == "Item_Rel_Fechamento") {
                return new PROJETO.DataProviders.bririvik_AM_TB_REL_FECHAMENTOItem("bririvik_AM");
            }
            else if (Provider.Name == "Item_Rel_Fechamento") {
                return new PROJETO.DataProviders.bririvik_AM_TB_REL_FECHAMENTOItem("bririvik_AM");
            }
            else if (Provider.Name == "LancamentoIgrejaNCont") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_REL_FECHAMENTOItem("bririvik_bravotra");
            }
            else if (Provider.Name == "LancamentoIgrejaNCont") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_REL_FECHAMENTOItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_igreja") {
                return new PROJETO.DataProviders.bririvik_bravotra_igrejaItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_TB_REL_FECHAMENTO") {
                return new PROJETO.DataProviders.bririvik_AM_TB_REL_FECHAMENTOItem("bririvik_AM");
            }
            else if (Provider.Name == "ExcluirRelFechLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_REL_FECHAMENTOItem("bririvik_bravotra");
            }
            else if (Provider.Name == "ExcluirRelFechLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_REL_FECHAMENTOItem("bririvik_bravotra");
            }
            else if (Provider.Name == "LancarRelFechamentoLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_CONS_ENVIAR_IDPBSEDEItem("bririvik_bravotra");
            }
            else if (Provider.Name == "LancarRelFechamentoLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_CONS_ENVIAR_IDPBSEDEItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_TB_REL_FECHAMENTO") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_REL_FECHAMENTOItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_igreja") {
                return new PROJETO.DataProviders.bririvik_bravotra_igrejaItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_TB_REL_FECHAMENTO1") {
                return new PROJETO.DataProviders.bririvik_AM_TB_REL_FECHAMENTOItem("bririvik_AM");
            }
            else if (Provider.Name == "ExcluirMesesFechLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_bravotra");
            }
            else if (Provider.Name == "ExcluirMesesFechLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_bravotra");
            }
            else if (Provider.Name == "ProcessoAtualizarrelLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_CONS_TOTAL_ENVIAR_IDPBSEDEItem("bririvik_bravotra");
            }
            else if (Provider.Name == "ProcessoAtualizarrelLocal") {
                return new PROJETO.DataProviders.bririvik_bravotra_CONS_TOTAL_ENVIAR_IDPBSEDEItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_igreja") {
                return new PROJETO.DataProviders.bririvik_bravotra_igrejaItem("bririvik_bravotra");
            }
            else if (Provider.Name == "AUX_TB_MESES_FECHAMENTO_IGREJA") {
                return new PROJETO.DataProviders.bririvik_bravotra_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_bravotra");
            }
            // Every other provider, including the main one, gets the base item type.
            return base.GetDataProviderItem(Provider);
        }
        
        /// <summary>
        /// The form's load-complete logic runs before base.OnLoadComplete, so image and uploader
        /// setup happens once all data binding is done.
        /// </summary>
        protected override void OnLoadComplete(EventArgs e) {
            this.___Form1_LoadCompleted();
            base.OnLoadComplete(e);
        }
        
        /// <summary>
        /// SaveSucceeded runs the post-save processes and the window refresh defined in
        /// ___Form1_OnSaveSucceeded.
        /// </summary>
        public override void SaveSucceeded(GeneralDataProviderItem Item) {
            this.___Form1_OnSaveSucceeded(Item);
        }
        
        /// <summary>
        /// Sets up the client file uploaders and the preview images for both attachments.
        /// AdjustFileUploader receives "True" only in ViewRecord. Scripts go through
        /// RegisterStartupScript on the first request and through the AJAX panel on postbacks.
        /// </summary>
        protected void Form1_LoadCompleted() {
            // The flag is true only while viewing, and it is passed to the client as the text
            // "True" or "False".
            bool mediaHandlerEnableEdit = PageState == FormStateEnum.ViewRecord;
            if (!IsPostBack)
                ClientScript.RegisterStartupScript(GetType(), "AdjustFileUploader", string.Format("<script>setTimeout(\"AdjustFileUploader('{0}');\", 100);</script>", mediaHandlerEnableEdit.ToString()));
            else
                AjaxPanel.ResponseScripts.Add(string.Format("setTimeout(\"AdjustFileUploader('{0}');\", 100);", mediaHandlerEnableEdit.ToString()));
            // The preview uses the same handler key as DefinePageContent and the stored file name
            // from anexoRelatorioField. InitializeAlias must therefore have run first, or the
            // image is prepared from "".
            PROJETO.ImageHelper.PrepareImage("anexoRelatorio36461", anexoRelatorioField, imgFoto);
            bool mediaHandlerEnableEdit_1 = PageState == FormStateEnum.ViewRecord;
            if (!IsPostBack)
                ClientScript.RegisterStartupScript(GetType(), "AdjustFileUploader", string.Format("<script>setTimeout(\"AdjustFileUploader('{0}');\", 100);</script>", mediaHandlerEnableEdit_1.ToString()));
            else
                AjaxPanel.ResponseScripts.Add(string.Format("setTimeout(\"AdjustFileUploader('{0}');\", 100);", mediaHandlerEnableEdit_1.ToString()));
            PROJETO.ImageHelper.PrepareImage("anexoOfx36461", anexoOfxField, imgFoto1);
        }
        
        /// <summary>
        /// Saves the page, and Button1's click handler calls it after its processes have run.
        /// PageSave leads to SaveSucceeded only when the save actually succeeds.
        /// </summary>
        protected void Button1_OnClick(object sender, EventArgs e) {
            PageSave();
        }
        
        /// <summary>
        /// Typed access to the request's profile. It is a direct cast, so a different profile type
        /// throws InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Typed access to the application instance, using a direct cast to the global.asax class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
