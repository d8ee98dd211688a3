/*
 * Shows and saves one record of one table. OnInit builds the provider through the subclass and
 * fills its auxiliary tables. On a postback it reads PageState and PageNumber back from the hidden
 * fields __PAGESTATE and __PAGENUMBER, which OnPreRender writes, so the page keeps its mode and
 * position in its own form between requests. A first load shows the record at offset 0; a postback
 * selects the record at PageNumber again and copies the screen into it. An Ajax request whose
 * argument starts with "Save" reaches PageSave, which validates, writes in one transaction and
 * shows the record again.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using PROJETO.DataProviders;
using Telerik.Web.UI;

namespace PROJETO
{
    // The files name the viewing state three ways, from three generator versions.
    public enum FormStateEnum { ViewRecord, Edit, Insert, Normal = ViewRecord, InitialState = ViewRecord }

    /// <summary>
    /// PageShow and SelectItem treat only First apart, as offset 0; every other value selects at
    /// PageNumber, and PageShow calls RefreshOnNavigation for any value but Current.
    /// </summary>
    public enum FormPositioningEnum { First, Previous, Current, Next, Last }

    /// <summary>
    /// What a provider asks of its page: GeneralDataProvider.GetDataProviderItem reaches
    /// GetDataProviderItem here through its owner's MainProvider, and
    /// GeneralProvider.SetParametersValues hands on to SetParametersValues.
    /// </summary>
    public interface IGeneralDataProvider
    {
        GeneralDataProvider DataProvider { get; set; }
        GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider);
        void SetParametersValues(GeneralDataProvider Provider);
    }
}

namespace PROJETO.DataPages
{
    public class PageOperations
    {
        public bool AllowView, AllowInsert, AllowUpdate, AllowDelete;
    }

    // A form over one record of one table: shows it, keeps its state across postbacks, saves it.
    public abstract class GeneralDataPage : Page, IGeneralDataProvider
    {
        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        /// <summary>
        /// Read by PageShow when no record is at PageNumber: true puts the page in Insert with
        /// cleared fields, false leaves it in ViewRecord with a null item.
        /// </summary>
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        /// <summary>
        /// Must be set before OnInit, which subscribes to its AjaxRequest; ErrorLabel likewise
        /// before OnPreRender writes the errors into it.
        /// </summary>
        public RadAjaxPanel AjaxPanel;
        public Label ErrorLabel;
        /// <summary>
        /// Posted back as its integer value through __PAGESTATE; PageSave inserts when it is Insert
        /// and updates otherwise.
        /// </summary>
        public FormStateEnum PageState;
        /// <summary>
        /// Zero-based offset of the current record in the provider's filtered, ordered select: 2 is
        /// the third row.
        /// </summary>
        public int PageNumber;
        /// <summary>
        /// Any entry makes PageSave stop before the database is touched.
        /// </summary>
        public NameValueCollection PageErrors = new NameValueCollection();
        public PageOperations PageOperations = new PageOperations();

        public GeneralDataProvider DataProvider { get; set; }

        public DataAccessObject Dao { get { return Utility.GetDAO(DatabaseName); } }

        /// <summary>
        /// Must set DataProvider: OnInit calls FillAuxiliarTables right after, and that goes
        /// through DataProvider.Owner.
        /// </summary>
        public abstract void CreateProvider();
        /// <summary>
        /// PageSave checks PageErrors right after this call, so a validation failure must be
        /// recorded there to stop the write.
        /// </summary>
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public virtual void UpdateItemFromControl(GeneralDataProviderItem Item) { }
        public virtual void DefineMask() { }
        public virtual void DefineStartScripts() { }
        public virtual void DisableEnableContros(bool Action) { }
        public virtual void ClearFields(bool ShouldClearFields) { }
        public virtual void ShowInitialValues() { }
        public virtual void PageEdit() { PageState = FormStateEnum.Edit; }
        public virtual void ShowFormulas() { }
        public virtual void DefinePageContent(GeneralDataProviderItem Item) { }
        public virtual void InitializeAlias(GeneralDataProviderItem Item) { }
        public virtual void SaveSucceeded(GeneralDataProviderItem Item) { }
        public virtual void SetStartFilter() { }
        public virtual void SetParametersValues(GeneralDataProvider Provider) { }
        public virtual void OnCommiting() { }
        public virtual void OnRollbacking() { }
        public virtual void GridRebind() { }
        public virtual void setGridPerm() { }
        public virtual void RefreshOnNavigation() { }
        public virtual void DeleteChildItens() { } // before the page's record is deleted: no delete in these forms
        public virtual GeneralGridProvider GetGridProvider(RadGrid Grid) { return null; }
        /// <summary>
        /// GeneralGridProvider.LoadItem calls this after filling its GridData and reads the Errors
        /// of the item returned.
        /// </summary>
        public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) { return null; }

        // The values a grid row is inserted with: no relation field to add in these forms.
        public virtual Hashtable DefineGridInsertValues(string GridId, Hashtable Values) { return Values; }

        // An edit form was created: register its client validation.
        public void GridItemCreatedFinished(object sender, GridItemEventArgs e)
        {
            // Queued on the Ajax response, so the browser calls RegisterClientValidateScript 100
            // ms after handling it.
            AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
        }

        // No rule is configured for these forms.
        public bool UpdateValidation() { return true; }
        public bool InsertValidation() { return true; }
        public bool DeleteValidation() { return true; }

        public virtual GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            // The provider's owner decides the item class through its override; the base
            // GeneralProvider returns null.
            return Provider.Owner.GetDataProviderItem(Provider);
        }

        public void FillAuxiliarTables() { DataProvider.Owner.FillAuxiliarTables(); }

        public void ApplyMasks(WebControl Control)
        {
            // A control with numeric="true" gets inputmode="numeric"; any other value leaves its
            // attributes as they are.
            if (Control.Attributes["numeric"] == "true") Control.Attributes["inputmode"] = "numeric";
        }

        protected override void OnInit(EventArgs e)
        {
            PageOperations = new PageOperations { AllowView = CanView, AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete };
            CreateProvider();
            FillAuxiliarTables();
            SetStartFilter();
            if (IsPostBack)
            {
                // On a postback both hidden fields must be present: int.Parse throws on a missing
                // or non-numeric value.
                PageState = (FormStateEnum)int.Parse(Request.Form["__PAGESTATE"]);
                PageNumber = int.Parse(Request.Form["__PAGENUMBER"]);
            }
            AjaxPanel.AjaxRequest += (s, a) =>
            {
                // "Save" gives command Save, target "" and no parameters; "Cmd|Grid1|a|b" gives
                // target Grid1 and parameters a and b.
                var Parts = a.Argument.Split('|');
                ExecuteServerCommandRequest(Parts[0], Parts.Length > 1 ? Parts[1] : "", Parts.Skip(2).ToArray());
            };
            base.OnInit(e);
        }

        // First load: the first record; a postback: the current record, its auxiliary tables following it, with the screen's values.
        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack)
            {
                DefineMask();
                DefineStartScripts();
                PageShow(FormPositioningEnum.First);
                setGridPerm();
            }
            else
            {
                // Selecting again also makes the record DataProvider's current item; when there is
                // none, DataProvider.Item gives a new empty item.
                var Item = DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current) ?? DataProvider.Item;
                FillAuxiliarTables();
                // The posted screen values go into the item after the auxiliary tables have
                // followed it.
                UpdateItemFromControl(Item);
            }
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            ShowErrors();
            ClientScript.RegisterHiddenField("__PAGESTATE", ((int)PageState).ToString());
            ClientScript.RegisterHiddenField("__PAGENUMBER", PageNumber.ToString());
            base.OnPreRender(e);
        }

        // The flags are the generator's display options; none applies to these forms.
        public void PageShow(FormPositioningEnum Position, params bool[] Flags)
        {
            if (Position == FormPositioningEnum.First) PageNumber = 0;
            if (Position != FormPositioningEnum.Current) RefreshOnNavigation();
            var Item = DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            // No record at this offset gives Insert only when the page allows it; otherwise the
            // null item goes to DefinePageContent in ViewRecord.
            if (Item == null && PageInsert)
            {
                PageState = FormStateEnum.Insert;
                ClearFields(true);
                ShowInitialValues();
            }
            else
            {
                PageState = Item != null && OpenInEditMode ? FormStateEnum.Edit : FormStateEnum.ViewRecord;
                DefinePageContent(Item);
            }
            InitializeAlias(Item);
            FillAuxiliarTables();
            ShowFormulas();
        }

        public void ShowErrors()
        {
            // Every message of every key, joined with HTML line breaks; an empty collection
            // empties the label.
            ErrorLabel.Text = string.Join("<br/>", PageErrors.AllKeys.SelectMany(k => PageErrors.GetValues(k)));
        }

        // Validates the screen's record, inserts or updates it in a transaction, shows it again.
        public void PageSave()
        {
            var Item = LoadItemFromControl(true);
            if (PageErrors.Count > 0)
            {
                ShowErrors();
                return;
            }
            // Read before the transaction, because its loaded key values find the row that
            // UpdateItem changes, even when the screen edited a key. It also replaces
            // DataProvider's current item.
            var OldItem = DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            Dao.BeginTrans();
            try
            {
                if (PageState == FormStateEnum.Insert) DataProvider.InsertItem(Item);
                else DataProvider.UpdateItem(Item, OldItem);
                OnCommiting();
                Dao.CommitTrans();
            }
            catch (Exception ex)
            {
                // The return skips PageShow, so after a failed write the record is not reloaded
                // from the database.
                Dao.RollBack();
                OnRollbacking();
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
                return;
            }
            // SaveSucceeded receives the record now at that offset, or a new empty item when none
            // is there.
            PageShow(FormPositioningEnum.Current);
            SaveSucceeded(DataProvider.Item);
        }

        public virtual void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Only "Save" is acted on; any other command does nothing unless
            // ExecuteServerCommandRequest is overridden.
            if (CommandName == "Save") PageSave();
        }
    }
}
