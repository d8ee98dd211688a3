/*
 * Serves a form for one reference month and year record, plus a Telerik grid that lists the stored
 * month/year rows. OnInit redirects any request that has no referrer; otherwise it wires the Ajax
 * panel and error label before the base page runs. Control values go into a provider item through
 * LoadItemFromControl and UpdateItemFromControl. InitializeAlias then copies the item's values
 * into the public fields and into PageProvider.AliasVariables, which the process providers and the
 * Button24 check read later in the same request. After a successful save, three process providers
 * run in turn. Grid events reach their provider through GetGridProvider, which maps the grid ID
 * "Grid1" to its provider.
 */
namespace PROJETO.DataPages
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.Configuration;
    using System.Xml.Xsl;
    using Telerik.Web.UI;

    using COMPONENTS.Data;
    using PROJETO;
    using PROJETO.DataProviders;

    public partial class MesvigentePage : GeneralDataPage
    {
        /// <summary>
        /// Created by CreateProvider; holds the combo item list, the grid provider, the auxiliary
        /// providers and the alias dictionary that the handlers below read.
        /// </summary>
        protected PrvMesvigentePageProvider PageProvider;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        /// <summary>
        /// Public mirrors of the current item's values, refilled by each InitializeAlias call; each
        /// one falls back to 0, "" or null when its value is missing or fails to parse.
        /// </summary>
        public long mesReferenciaField = 0;
        public string RadTextBox1Field = "";
        public long anoReferenciaField = 0;
        public string RadTextBox2Field = "";
        public DateTime? CriadoEmField = null;
        public string CriadoPorField = "";

        /// <summary>
        /// Fixed identifiers the base class reads to tie this page to its form, table and database.
        /// </summary>
        public override string FormID { get { return "35209"; } }
        public override string TableName { get { return "TB_MES_REFERENCIA"; } }
        public override string DatabaseName { get { return "bririvik_bravotra"; } }
        public override string PageName { get { return "MesvigentePage.aspx"; } }
        public override string ProjectID { get { return "25BD3B22"; } }
        public override string TableParameters { get { return "true"; } }

        public override bool PageInsert { get { return true; } }
        /// <summary>
        /// These three are not constants: each read calls the matching validation method again.
        /// </summary>
        public override bool CanEdit { get { return UpdateValidation(); } }
        public override bool CanInsert { get { return InsertValidation(); } }
        public override bool CanDelete { get { return DeleteValidation(); } }
        public override bool CanView { get { return true; } }
        public override bool OpenInEditMode { get { return true; } }

        public override void CreateProvider() { PageProvider = new PrvMesvigentePageProvider(this); }

        private void InitializePageContent()
        {
        }

        public override void GridRebind()
        {
            Grid1.CurrentPageIndex = 0;
            Grid1.DataSource = null;
            Grid1.Rebind();
        }

        protected override void OnInit(EventArgs e)
        {
            // AjaxPanel must be assigned before any ResponseScripts call below uses it.
            AjaxPanel = MainAjaxPanel;

            // On postbacks, client initialization is scheduled to run 100 ms after the Ajax
            // response is applied.
            if (IsPostBack) AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            // A request with no referrer, such as a typed URL, goes to the start page;
            // Response.Redirect(string) ends the response, so base.OnInit never runs for such a
            // request.
            if (HttpContext.Current.Request.UrlReferrer == null) HttpContext.Current.Response.Redirect(Utility.StartPageName);
            else
            {
                AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");

                ErrorLabel = labError;

                // PageInsert returns true, so this call is skipped on this page.
                if (!PageInsert) DisableEnableContros(false);

                base.OnInit(e);
            }
        }

        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            // Control values replace the item's values only after the form has left its initial
            // state and on a postback; aliases are refreshed in every case.
            if ((PageState != FormStateEnum.InitialState) && (IsPostBack))
            {
                Item.SetFieldValue(Item["mesReferencia"], CBMesReferencia.SelectedValue);
                Item.SetFieldValue(Item["anoReferencia"], txtAno.Text, false);
            }
            InitializeAlias(Item);
        }

        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            // Outside the initial state the item is built from the controls; in the initial state
            // it is replaced by the provider's record at PageNumber.
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);

            if (PageState != FormStateEnum.InitialState)
            {
                Item.SetFieldValue(Item["mesReferencia"],CBMesReferencia.SelectedValue);
                Item.SetFieldValue(Item["anoReferencia"],txtAno.Text, false);
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }

            // Aliases are set before Validate so that validation can read them; in Insert state
            // the auxiliary tables are filled first.
            if (EnableValidation)
            {
                InitializeAlias(Item);
                if (PageState == FormStateEnum.Insert) FillAuxiliarTables();
                PageProvider.Validate(Item);
            }

            // The null check avoids dereferencing an absent item before its errors are merged into
            // PageErrors.
            if (Item != null) PageErrors.Add(Item.Errors);
            return Item;
        }

        public override void DefineMask()
        {
            // The year box accepts up to 10 digits.
            Mask.SetMask(txtAno, "9999999999", 10, true);
        }

        public override void DefineStartScripts()
        {
            // Pressing Enter in these controls moves focus to the next field instead of
            // submitting.
            Utility.SetControlTabOnEnter(CBMesReferencia);
            Utility.SetControlTabOnEnter(RadTextBox1);
            Utility.SetControlTabOnEnter(RadTextBox2);
        }

        public override void DisableEnableContros(bool Action)
        {
            // Action is not read, so both editors get EnableEdit=True whichever branch of
            // ClearFields calls this.
            CBMesReferencia.Attributes.Add("EnableEdit", "True");
            txtAno.Attributes.Add("EnableEdit", "True");
        }

        public override void ClearFields(bool ShouldClearFields)
        {
            // Both the index and the text are reset, because the combo text can differ from its
            // selection.
            CBMesReferencia.SelectedIndex = -1;
            CBMesReferencia.Text = "";
            txtAno.Text = "";

            // Because PageInsert is true, the else branch is always the one taken here.
            if (!PageInsert && PageState == FormStateEnum.InitialState) DisableEnableContros(false);
            else DisableEnableContros(true);
        }

        public override void ShowInitialValues()
        {
            try {
                // Defaults the year to the current one; if that throws, the box keeps its earlier
                // text.
                txtAno.Text = EnvironmentVariable.ActualYear.ToString();
            } catch (System.Exception) { }
        }

        public override void PageEdit()
        {
            base.PageEdit();
        }

        public override void ShowFormulas()
        {
            // Angle brackets are escaped so the label text shows literally; for example "a<b"
            // becomes "a&lt;b". Running this again changes nothing, because "&lt;" contains no
            // bracket.
            Label20.Text = Label20.Text.Replace("<", "&lt;");
            Label20.Text = Label20.Text.Replace(">", "&gt;");
            Label21.Text = Label21.Text.Replace("<", "&lt;");
            Label21.Text = Label21.Text.Replace(">", "&gt;");
            Label16.Text = Label16.Text.Replace("<", "&lt;");
            Label16.Text = Label16.Text.Replace(">", "&gt;");
            Label6.Text = Label6.Text.Replace("<", "&lt;");
            Label6.Text = Label6.Text.Replace(">", "&gt;");
        }

        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            try
            {
                // The stored month value is matched against the combo items. A null Item, or a
                // lookup that yields no usable item, throws and lands in the catch, which empties
                // the combo.
                string SelectedvalueCBMesReferencia = Item["mesReferencia"].GetFormattedValue();
                RadComboBoxDataItem SelectedItemCBMesReferencia = Utility.FindComboBoxItem(PageProvider.CBMesReferenciaItems, SelectedvalueCBMesReferencia);
                CBMesReferencia.Text = SelectedItemCBMesReferencia.Text;
                CBMesReferencia.SelectedValue = SelectedItemCBMesReferencia.Value;
                CBMesReferencia.Attributes.Add("AllowFilter", "False");
            }
            catch
            {
                CBMesReferencia.SelectedValue = "";
                CBMesReferencia.Text = "";
            }
            try
            {
                // A null item or a failing format call leaves the year box empty.
                if (Item != null) {
                    txtAno.Text = Item["anoReferencia"].GetFormattedValue();
                } else {
                    txtAno.Text = "";
                }
            }
            catch
            {
                txtAno.Text = "";
            }
            // Masks are applied after the texts are set, and the base version runs last so that it
            // sees the filled controls.
            ApplyMasks(RadTextBox1);
            ApplyMasks(txtAno);
            ApplyMasks(RadTextBox2);
            InitializePageContent();
            base.DefinePageContent(Item);
        }

        private void SelectComboItem(RadComboBox Combo, GeneralDataProvider Provider, string Value)
        {
            // The provider is queried only when the combo has no items and a value is given. In
            // every other case the combo is cleared; for example, a combo that already holds items
            // ends up with null text and selection.
            if ((Combo.Items.Count == 0) && (!string.IsNullOrEmpty(Value)))
            {
                GeneralDataProviderItem Item = PageProvider.GetComboItem(Provider, Value);

                if (Item != null)
                {
                    Combo.Text = PageProvider.GetItemText(Provider, Item);
                    Combo.SelectedValue = PageProvider.GetItemValue(Provider, Item).ToString();
                    Combo.Attributes.Add("AllowFilter", "False");
                    return;
                }
            }
            Combo.Text = null;
            Combo.SelectedValue = null;
        }

        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary is created on each call, so values from an earlier item do not
            // carry over. Each key below is added once per call, so Add does not hit duplicate
            // keys.
            PageProvider.AliasVariables = new Dictionary<string, object>();
            PageProvider.AliasVariables.Clear();
            try
            {
                if (Item != null) {
                    // The formatted value must be plain digits: "3" gives 3, while "" or any
                    // non-numeric text throws and leaves 0.
                    mesReferenciaField = long.Parse(Item["mesReferencia"].GetFormattedValue());
                } else {
                    mesReferenciaField = 0;
                }
            }
            catch
            {
                mesReferenciaField = 0;
            }
            try
            {
                // The two text boxes are read straight from the controls, not from the Item.
                RadTextBox1Field = RadTextBox1.Text;
            }
            catch
            {
                RadTextBox1Field = "";
            }
            try
            {
                if (Item != null) {
                    anoReferenciaField = long.Parse(Item["anoReferencia"].GetFormattedValue());
                } else {
                    anoReferenciaField = 0;
                }
            }
            catch
            {
                anoReferenciaField = 0;
            }
            try
            {
                RadTextBox2Field = RadTextBox2.Text;
            }
            catch
            {
                RadTextBox2Field = "";
            }
            try
            {
                if (Item != null) {
                    // The date is parsed with the current culture, so the formatted value must
                    // match that culture's date pattern or the field becomes null.
                    CriadoEmField = DateTime.Parse(Item["CriadoEm"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                } else {
                    CriadoEmField = null;
                }
            }
            catch
            {
                CriadoEmField = null;
            }
            try
            {
                if (Item != null) {
                    CriadoPorField = Item["CriadoPor"].GetFormattedValue();
                } else {
                    CriadoPorField = "";
                }
            }
            catch
            {
                CriadoPorField = "";
            }
            // Keys match the field names; the page itself is exposed under "BasePage" for code
            // that receives the dictionary.
            PageProvider.AliasVariables.Add("mesReferenciaField", mesReferenciaField);
            PageProvider.AliasVariables.Add("RadTextBox1Field", RadTextBox1Field);
            PageProvider.AliasVariables.Add("anoReferenciaField", anoReferenciaField);
            PageProvider.AliasVariables.Add("RadTextBox2Field", RadTextBox2Field);
            PageProvider.AliasVariables.Add("CriadoEmField", CriadoEmField);
            PageProvider.AliasVariables.Add("CriadoPorField", CriadoPorField);
            PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Runs three process providers in fixed order, each receiving the month and year from the
        /// last InitializeAlias call. Each process has its own try block, so if one fails its
        /// message is shown and the next still runs.
        /// </summary>
        protected void ___Form1_OnSaveSucceeded(GeneralDataProviderItem Item)
        {
            try
            {
                var process = new PROJETO.DataProviders.Processo_Abrir_Mes_VigenteProcessProvider(this);
            
                process.AliasVariables = new Dictionary<string, object>();
                process.AliasVariables.Clear();
            
                process.AliasVariables.Add("ParamMes", mesReferenciaField);
                process.AliasVariables.Add("ParamAno", anoReferenciaField);
                process.AliasVariables.Add("", "");

                process.ExecutePreDefinedProcess();
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            try
            {
                var process = new PROJETO.DataProviders.Processo_Atualizar_Saldo_AnoProcessProvider(this);
            
                process.AliasVariables = new Dictionary<string, object>();
                process.AliasVariables.Clear();
            
                process.AliasVariables.Add("ParamMes", mesReferenciaField);
                process.AliasVariables.Add("ParamAno", anoReferenciaField);

                process.ExecutePreDefinedProcess();
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            try
            {
                var process = new PROJETO.DataProviders.Processo_Abri_Mes_BRIRIVIK_AMProcessProvider(this);
            
                process.AliasVariables = new Dictionary<string, object>();
                process.AliasVariables.Clear();
            
                process.AliasVariables.Add("ParamMes", mesReferenciaField);
                process.AliasVariables.Add("ParamAno", anoReferenciaField);

                process.ExecutePreDefinedProcess();
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        protected void ___Form1_LoadCompleted()
        {
            try
            {
                // Exceptions from the load-complete logic are turned into page errors instead of
                // failing the request.
                Form1_LoadCompleted();
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        protected void ___Button23_OnClick(object sender, EventArgs e)
        {
            try
            {
                // Runs a single process for the current month and year fields.
                var process = new PROJETO.DataProviders.Processo_Lancar_Contruibuicao_MinisterialProcessProvider(this);
            
                process.AliasVariables = new Dictionary<string, object>();
                process.AliasVariables.Clear();
            
                process.AliasVariables.Add("ParamMes", mesReferenciaField);
                process.AliasVariables.Add("ParamAno", anoReferenciaField);

                process.ExecutePreDefinedProcess();
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        protected void ___Button24_OnClick(object sender, EventArgs e)
        {
            try
            {
                // After the handler runs, the AUX_TB_MESES_USADOS provider is checked through
                // Utility.PTab for a row matching the alias month and year, both converted with
                // ToSql as Bigint. A match registers SweetAlert2 and no match registers
                // SweetAlert1. The test runs twice, once negated, so each branch queries on its
                // own. A missing alias key throws and is reported through PageErrors.
                Button24_OnClick(sender, e);
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            try
            {
                if (Utility.PTab(PageProvider.AUX_TB_MESES_USADOSProvider, "mesReferencia", PageProvider.AUX_TB_MESES_USADOSProvider.Dao.ToSql(PageProvider.AliasVariables["mesReferenciaField"].ToString(), FieldType.Bigint), "anoReferencia", PageProvider.AUX_TB_MESES_USADOSProvider.Dao.ToSql(PageProvider.AliasVariables["anoReferenciaField"].ToString(), FieldType.Bigint)))
                {
                    AjaxPanel.ResponseScripts.Add("sweetAlert_SweetAlert2();");
                }
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
            try
            {
                if (!Utility.PTab(PageProvider.AUX_TB_MESES_USADOSProvider, "mesReferencia", PageProvider.AUX_TB_MESES_USADOSProvider.Dao.ToSql(PageProvider.AliasVariables["mesReferenciaField"].ToString(), FieldType.Bigint), "anoReferencia", PageProvider.AUX_TB_MESES_USADOSProvider.Dao.ToSql(PageProvider.AliasVariables["anoReferenciaField"].ToString(), FieldType.Bigint)))
                {
                    AjaxPanel.ResponseScripts.Add("sweetAlert_SweetAlert1();");
                }
            }
            catch (System.Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Server commands are all handed to the local command handler unchanged.
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            GeneralDataProviderItem Item = null;

            switch (GridId)
            {
                case "Grid1":
                    // The provider's current item is reused if it has one; otherwise a new one is
                    // made. Relation fields are then set from the parent, and Mes and
                    // anoReferencia come from GridData, before aliases and optional validation.
                    if (PageProvider.MesvigentePage_Grid1Provider.DataProvider.Item == null)
                        Item = PageProvider.MesvigentePage_Grid1Provider.GetDataProviderItem();
                    else
                        Item = PageProvider.MesvigentePage_Grid1Provider.DataProvider.Item;
                    PageProvider.MesvigentePage_Grid1Provider.RaiseSetRelationFields(PageProvider.MesvigentePage_Grid1Provider, Item);
                    Item.SetFieldValue(Item["Mes"], PageProvider.MesvigentePage_Grid1Provider.GridData["Mes"]);
                    Item.SetFieldValue(Item["anoReferencia"], PageProvider.MesvigentePage_Grid1Provider.GridData["anoReferencia"]);
                    PageProvider.MesvigentePage_Grid1Provider.InitializeAlias(Item);
                    if (EnableValidation) PageProvider.MesvigentePage_Grid1Provider.Validate(Item);
                    break;
            }

            return Item;
        }

        public override void setGridPerm()
        {
            // Without insert permission, the grid's command bar (and with it the add button) is
            // hidden.
            if (!PageOperations.AllowInsert)
            {
                Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }
            // Grid1
            if (Grid1.Columns[0] is GridEditCommandColumn && !PageOperations.AllowUpdate)
            {
                Grid1.Columns[0].Visible = false;
            }
            // The last column is hidden only if it is a button column whose command is "Delete"
            // and delete is not allowed; the Count check keeps the index in range.
            if (((Grid1.Columns.Count > 0) && (Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn)) && (((GridButtonColumn)Grid1.Columns[Grid1.Columns.Count - 1]).CommandName == "Delete") && !PageOperations.AllowDelete)
            {
                Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
            }    
        }

        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
        {
            if ((e.Item is GridEditableItem) && (e.Item.IsInEditMode))
            {
                // Toggles the edit column's header width. A visible column at 20 px widens to 70
                // px; any other state sets it back to 20 px.
                if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
                {
                    if (Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && Grid1.Columns[0].Visible == true)
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
                    else
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
                }
                GridEditableItem inEditItem = (GridEditableItem)e.Item;
                TextBox gridEditor;
                
            
                // Each editor is found by its unique column name. The gridEditor variable is then
                // reused, so the mask, onblur and isGrid attributes below apply only to the year
                // editor.
                gridEditor = (inEditItem.EditManager.GetColumnEditor("GridColumn_mesExtensoReferencia") as GridTextBoxColumnEditor).TextBoxControl;
                gridEditor.Width = Unit.Pixel(214);
                // The client validation engine calls the named function and shows the message when
                // that check fails.
                gridEditor.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_mesExtensoReferencia_Validation]]");
                gridEditor.Attributes.Add("data-validation-message", "mesReferencia não pode ser vazio!");
                gridEditor = (inEditItem.EditManager.GetColumnEditor("GridColumn_anoReferencia") as GridTextBoxColumnEditor).TextBoxControl;
                gridEditor.Width = Unit.Pixel(78);
                gridEditor.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_anoReferencia_Validation]]");
                gridEditor.Attributes.Add("data-validation-message", "anoReferencia não pode ser vazio!");
                Mask.SetMask(gridEditor, "9999999999", 10, true);
                gridEditor.Attributes.Add("onblur", "OnMaskBlur();");
                gridEditor.Attributes.Add("isGrid", "true");
                ApplyMasks(gridEditor);
                // The validation engine is re-attached to the grid for each edit item created,
                // because the Ajax response replaces the grid markup.
                AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
                GridItemCreatedFinished(sender, e);
            }
        }

        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Hides the pager's page-size selector and its label, so users cannot change the page
            // size.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem item = (GridPagerItem)e.Item;
                
                RadComboBox combo = (RadComboBox)item.FindControl("PageSizeComboBox");
                combo.Visible = false;
                
                Label ChangePageSizeLabel = (Label)item.FindControl("ChangePageSizeLabel");
                ChangePageSizeLabel.Visible = false;
            }
        }

        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;

     

                // Opening an insert closes all edit rows, and starting an edit clears the insert
                // flag, so only one form is open at a time.
                if (e.CommandName == "InitInsert")
                {
                    Grid.MasterTableView.ClearEditItems();
                }                    

                if (e.CommandName == "Edit")
                {
                    e.Item.OwnerTableView.IsItemInserted = false;
                }

                // Collapses every other expanded row, so at most one row stays expanded.
                if (e.CommandName == "ExpandCollapse")
                {
                    foreach (GridItem expandedItem in e.Item.OwnerTableView.Items)
                    {
                        if (expandedItem.Expanded == true && expandedItem != e.Item)
                        {
                            expandedItem.Expanded = false;
                        }
                    }
                }
                if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName)
                {
                    // For any export, paging is turned off so that every row is exported, not only
                    // the current page.
                    Grid.AllowPaging = false;
                    Grid.ExportSettings.IgnorePaging = true;
                    Grid.ExportSettings.OpenInNewWindow = true;
                }
        }

        public override void RefreshOnNavigation()
        {
            // Moving to another record drops any open grid edit or insert form.
            Grid1.MasterTableView.ClearEditItems();
            Grid1.MasterTableView.IsItemInserted = false;
        }

        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid Grid = (RadGrid) sender;
            GridFilterMenu menu = Grid.FilterMenu;
            int i = 0;
            // The index advances only when nothing is removed, because RemoveAt shifts the next
            // item into slot i. For example, with [Between, NotBetween, EqualTo], i stays 0 for
            // two removals and then reaches EqualTo.
            while (i < menu.Items.Count)
            {
                if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
                    menu.Items.RemoveAt(i);
                else
                    i++;
            }
        }

        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            int count = 0;

            RadGrid Grid = (RadGrid)source;

            // The default order is set first and is replaced when the user has sorted columns.
            InitializeGridData(Grid);
            if (Grid.MasterTableView.SortExpressions.Count > 0)
            {
                string Columns = "";

                // Builds, for example, "c1 ASC, c2 DESC, " and then removes the trailing two
                // characters ", ".
                foreach (GridSortExpression ExpressionItem in Grid.MasterTableView.SortExpressions) {
                    Columns += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(ExpressionItem.FieldName) + " " + ExpressionItem.SortOrderAsString() + ", ";
                }
                GetGridProvider(Grid).DataProvider.OrderBy = Columns.Remove(Columns.Length - 2);
            }

            // Paging is done on the server: SelectItems returns one page and the total count, and
            // VirtualItemCount lets the pager cover every row.
            Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, out count);
            Grid.VirtualItemCount = count;
        }

        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = ((GridEditableItem)e.Item);
            RadGrid Grid = (RadGrid)source;

            // Item1 holds the values keyed by column name, passed through DefineGridInsertValues;
            // Item2 holds the values keyed by the provider's field keys.
            Tuple<System.Collections.Hashtable, System.Collections.Hashtable> GridValuesTuple = FillGridValues(item, Grid);

            GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, GridValuesTuple.Item1), GridValuesTuple.Item2);

            // When the provider reports errors, the command is cancelled so that the edit form
            // stays open; otherwise the grid is rebound and the form is shown again.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                Grid.DataSource = null;
                Grid.Rebind();
                PageShow(FormPositioningEnum.Current, true, false, false);
            }
        }

        protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem item = ((GridEditableItem)e.Item);
            RadGrid Grid = (RadGrid)source;
            Hashtable NewValues = new Hashtable();

            // An insert reads only the cell values, because a new row has no data key values yet.
            e.Item.OwnerTableView.ExtractValuesFromItem(NewValues, item);

            GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, NewValues));

            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                PageShow(FormPositioningEnum.Current, true, false, false);
        }

        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;

            // Deletes only the clicked row; its errors then cancel the command in the same way as
            // an update.
            DeleteGrid(Grid, false, (GridEditableItem)e.Item);

            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                PageShow(FormPositioningEnum.Current, true, false, false);
        }

        public override void DeleteChildItens()
        {
            base.DeleteChildItens();
        }

        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
        {
            // In single mode, count starts at the row's index and both loops stop after one
            // deletion. In all mode, the grid is rebound from page 0 and rows are deleted from
            // index 0 until the grid is empty or an error is recorded.
            int count = 0;

            if (!DeleteAllItems)
                count = SingleItem.ItemIndex;
            else
            {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }

            while (Grid.Items.Count > 0 && PageErrors.Count == 0)
            {
                for (int i = count; Grid.MasterTableView.Items.Count > i; i++)
                {
                    Tuple<System.Collections.Hashtable, System.Collections.Hashtable> GridValuesTuple = FillGridValues(Grid.MasterTableView.Items[i], Grid);
                    GetGridProvider(Grid).DeleteItem(this, Grid.ID, GridValuesTuple.Item1, GridValuesTuple.Item2);

                    if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    if (!DeleteAllItems) break;
                }
                Grid.DataSource = null;
                if (DeleteAllItems) Grid.CurrentPageIndex = 0;
                // If the deleted row was the only one on a page after the first, the grid steps
                // back one page so that it does not show an empty page.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
                Grid.Rebind();
                if (!DeleteAllItems) break;
            }
        }

        private Tuple<System.Collections.Hashtable, System.Collections.Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {
            Hashtable Values = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(Values, editableItem);

            // The clone is taken before the key values are added, so the two tables receive keys
            // under different names.
            Hashtable GridValues = Values.Clone() as Hashtable;

            if (!(editableItem is GridDataInsertItem) && !(editableItem is GridEditFormInsertItem))
            {
                // For existing rows only, each data key is added under its own name to Values, and
                // under the provider field key whose field Name equals it to GridValues. If no
                // field matches, Key is null and the Hashtable call throws.
                foreach (string key in Grid.MasterTableView.DataKeyNames){
                    if (!Values.ContainsKey(key)) Values.Add(key, editableItem.GetDataKeyValue(key));
                    string Key = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
                    if (!GridValues.ContainsKey(Key)) 
                        GridValues.Add(Key, editableItem.GetDataKeyValue(key));
                    else
                        GridValues[Key] = editableItem.GetDataKeyValue(key);

                }
            }           
            return new Tuple<System.Collections.Hashtable, System.Collections.Hashtable>(Values, GridValues);
        }

        private void InitializeGridData(RadGrid Grid)
        {
            switch (Grid.ID)
            {
                case "Grid1":
                    // Default order is year descending, then month ascending, so all of the latest
                    // year's months come first.
                    GetGridProvider(Grid).DataProvider.OrderBy = "[anoReferencia] Desc, [mesReferencia] Asc";
                    break;
            }
        }

        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {
            switch (Grid.ID)
            {

                case "Grid1":
                    return PageProvider.MesvigentePage_Grid1Provider;
            }
            // Unknown grid IDs give null, and callers here dereference the result directly.
            return null;
        }

        public override GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            // Maps the provider name to the item type it needs; names that are not listed fall
            // through to the base page.
            if (Provider.Name == "Desabilitar_Meses")
                return new bririvik_bravotra_TB_MESES_USADOSItem("bririvik_bravotra");

            if (Provider.Name == "CadastrarMesAtual")
                return new bririvik_bravotra_TB_MES_REFERENCIAItem("bririvik_bravotra");

            if (Provider.Name == "AUX_TB_MESES_USADOS")
                return new bririvik_bravotra_TB_MESES_USADOSItem("bririvik_bravotra");

            if (Provider.Name == "AtualizarSaldoAno")
                return new bririvik_bravotra_VV_ACUMULADO_MES_TOTALItem("bririvik_bravotra");

            if (Provider.Name == "AUX_TB_LANCAMENTO")
                return new bririvik_bravotra_TB_LANCAMENTOItem("bririvik_bravotra");

            if (Provider.Name == "AbrirMesIDPBAM")
                return new bririvik_bravotra_igrejaItem("bririvik_bravotra");

            if (Provider.Name == "AUX_TB_MESES_FECHAMENTO_IGREJA")
                return new bririvik_AM_TB_MESES_FECHAMENTO_IGREJAItem("bririvik_AM");

            if (Provider.Name == "AUX_TB_MES_EXTENSO")
                return new bririvik_AM_TB_MES_EXTENSOItem("bririvik_AM");

            if (Provider.Name == "ContribuicaoMinisterial")
                return new bririvik_bravotra_VV_SOMA_RECEITAOPERACIONALItem("bririvik_bravotra");

            return base.GetDataProviderItem(Provider);
        }

        protected void ___CBMesReferencia_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // AllowFilter comes from the client request context; if it is absent, filtering stays
            // off.
            KeyValuePair<string, object> Parameter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            bool AllowFilter = false;
            if (Parameter.Value != null)
                AllowFilter = Convert.ToBoolean(Parameter.Value);

            // FillCombo's result tells the combo whether more items remain to be requested.
            e.EndOfItems = PageProvider.FillCombo(PageProvider.CBMesReferenciaItems, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            // The page's own load-complete logic runs before the base handler.
            ___Form1_LoadCompleted();
            base.OnLoadComplete(e);
        }
        
        
        
        public override void SaveSucceeded(GeneralDataProviderItem Item)
        {
            // A successful save triggers the process chain that runs after saving.
            ___Form1_OnSaveSucceeded(Item);
        }

        protected void Button24_OnClick(object sender, EventArgs e)
        {
        }

        protected void Form1_LoadCompleted()
        {
            // On the first request only, the combo's selected value and the year text are copied
            // into RadTextBox1 and RadTextBox2, which InitializeAlias later reads into
            // RadTextBox1Field and RadTextBox2Field.
            if (!IsPostBack)
            {
                RadTextBox1.Text = CBMesReferencia.SelectedValue;
                RadTextBox2.Text = txtAno.Text;
            }
        }
    }
}
