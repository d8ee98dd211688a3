// Stand-in for Telerik UI for ASP.NET AJAX's RadGrid (commercial, not served): a plain HTML table with
// columns from markup, paging, sorting by header clicks, and edit / insert / update / delete / cancel
// commands posted back to the grid, raising ItemCommand and the matching events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Telerik's GridCommandItemDisplay also has Bottom and TopAndBottom.
    /// </summary>
    public enum GridCommandItemDisplay { None, Top }

    /// <summary>
    /// Telerik's GridSortOrder also has None.
    /// </summary>
    public enum GridSortOrder { Ascending, Descending }

    public class GridColumn
    {
        public GridColumn() { Visible = true; HeaderStyle = new TableItemStyle(); }
        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public bool Visible { get; set; }
        public TableItemStyle HeaderStyle { get; private set; }
        public string ColumnType { get { return GetType().Name; } }
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
    }

    public class GridEditCommandColumn : GridColumn { }

    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }
    }

    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
        public string SortOrderAsString() { return SortOrder == GridSortOrder.Ascending ? "ASC" : "DESC"; }
    }

    public class RadMenuItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class GridFilterMenu
    {
        public readonly List<RadMenuItem> Items = new List<RadMenuItem>();
    }

    public class GridExportSettings
    {
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
    }

    public class GridTextBoxColumnEditor
    {
        public TextBox TextBoxControl { get; set; }
    }

    public class GridEditManager
    {
        internal readonly Dictionary<string, GridTextBoxColumnEditor> Editors = new Dictionary<string, GridTextBoxColumnEditor>();
        public GridTextBoxColumnEditor GetColumnEditor(string UniqueName) { return Editors[UniqueName]; }
    }

    public class GridItem : TableRow, INamingContainer
    {
        public int ItemIndex { get; internal set; }
        public bool Expanded { get; set; }
        public bool IsInEditMode { get; internal set; }
        public GridTableView OwnerTableView { get; internal set; }
        public object DataItem { get; internal set; }
    }

    public class GridPagerItem : GridItem { }

    public class GridEditableItem : GridItem
    {
        internal object[] Keys;
        public readonly GridEditManager EditManager = new GridEditManager();
        public object GetDataKeyValue(string KeyName) { return Keys[Array.IndexOf(OwnerTableView.DataKeyNames, KeyName)]; }
    }

    public class GridDataItem : GridEditableItem { }

    public class GridDataInsertItem : GridDataItem { }

    public class GridEditFormInsertItem : GridEditableItem { }

    public class GridItemEventArgs : EventArgs
    {
        public GridItem Item { get; internal set; }
    }

    public class GridCommandEventArgs : GridItemEventArgs
    {
        public string CommandName { get; internal set; }
        public bool Canceled { get; set; }
    }

    public class GridNeedDataSourceEventArgs : EventArgs { }

    [ParseChildren(true)]
    public class GridTableView
    {
        internal RadGrid Grid;
        internal List<GridDataItem> _Items;
        public GridTableView() { Columns = new List<GridColumn>(); SortExpressions = new List<GridSortExpression>(); DataKeyNames = new string[0]; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<GridColumn> Columns { get; private set; }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        public List<GridSortExpression> SortExpressions { get; private set; }

        public int EditIndex
        {
            get { return (int)(Grid.State["EditIndex"] ?? -1); }
            set { Grid.State["EditIndex"] = value; }
        }

        public bool IsItemInserted
        {
            get { return (bool)(Grid.State["Inserted"] ?? false); }
            set { Grid.State["Inserted"] = value; }
        }

        public void ClearEditItems() { EditIndex = -1; }

        // The rows shown: after a bind, the bound ones; on a postback, those kept in ViewState.
        public List<GridDataItem> Items
        {
            get
            {
                if (_Items == null)
                    _Items = ((ArrayList)Grid.State["Keys"] ?? new ArrayList()).Cast<object[]>().Select((k, i) => Grid.NewItem<GridDataItem>("r" + i, i, k)).ToList();
                return _Items;
            }
        }

        public void ExtractValuesFromItem(Hashtable Values, GridEditableItem Item)
        {
            if (!Item.IsInEditMode) return;
            foreach (var Column in Columns.OfType<GridBoundColumn>())
                Values[Column.DataField] = Grid.Page.Request.Form[Grid.UniqueID + "$" + Item.ID + "$" + Column.UniqueName];
        }
    }

    [ParseChildren(true)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
    {
        /// <summary>
        /// These names exist, but no command in this stub produces an export, whereas RadGrid
        /// exports for them.
        /// </summary>
        public const string ExportToWordCommandName = "ExportToWord", ExportToPdfCommandName = "ExportToPdf",
            ExportToExcelCommandName = "ExportToExcel", ExportToCsvCommandName = "ExportToCsv";

        private bool Bound;
        private GridTableView _MasterTableView;

        public RadGrid()
        {
            MasterTableView = new GridTableView();
            FilterMenu = new GridFilterMenu();
            ExportSettings = new GridExportSettings();
            PageSize = 10;
        }

        internal StateBag State { get { return ViewState; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return _MasterTableView; }
            set { _MasterTableView = value; value.Grid = this; }
        }
        public List<GridColumn> Columns { get { return MasterTableView.Columns; } }
        public List<GridDataItem> Items { get { return MasterTableView.Items; } }
        public GridFilterMenu FilterMenu { get; private set; }
        public GridExportSettings ExportSettings { get; private set; }
        public bool AllowPaging { get; set; }
        public int PageSize { get; set; }
        public object DataSource { get; set; }
        public int VirtualItemCount { get; set; }

        public int CurrentPageIndex
        {
            get { return (int)(ViewState["Page"] ?? 0); }
            set { ViewState["Page"] = value; }
        }

        public event EventHandler<GridNeedDataSourceEventArgs> NeedDataSource;
        public event EventHandler<GridItemEventArgs> ItemCreated, ItemDataBound;
        public event EventHandler<GridCommandEventArgs> ItemCommand, UpdateCommand, InsertCommand, DeleteCommand;

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Table; } }

        protected override void LoadViewState(object State)
        {
            base.LoadViewState(State);
            foreach (var Sort in ((string)ViewState["Sort"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                MasterTableView.SortExpressions.Add(new GridSortExpression { FieldName = Sort.Split(' ')[0], SortOrder = Sort.EndsWith(" DESC") ? GridSortOrder.Descending : GridSortOrder.Ascending });
        }

        internal T NewItem<T>(string Id, int Index, object[] Keys) where T : GridEditableItem, new()
        {
            return new T { ID = Id, ItemIndex = Index, Keys = Keys, OwnerTableView = MasterTableView };
        }

        private string Link(string Argument, string Text)
        {
            return "<a href=\"javascript:" + Page.ClientScript.GetPostBackEventReference(this, Argument) + "\">" + Text + "</a> ";
        }

        private void Raise(EventHandler<GridItemEventArgs> Handler, GridItem Item)
        {
            if (Handler != null) Handler(this, new GridItemEventArgs { Item = Item });
        }

        private GridItem AddRow(GridItem Row, params object[] Cells)
        {
            foreach (var Cell in Cells)
            {
                var TableCell = new TableCell();
                if (Cell is Control) TableCell.Controls.Add((Control)Cell); else TableCell.Text = (string)Cell;
                Row.Cells.Add(TableCell);
            }
            Controls.Add(Row);
            return Row;
        }

        // A row of the grid: texts and commands, or editors when the row is edited or inserted.
        private void AddItem(GridEditableItem Item, DataRow Row)
        {
            var Cells = new List<object>();
            foreach (var Column in Columns.Where(c => c.Visible))
            {
                var Bound = Column as GridBoundColumn;
                if (Column is GridEditCommandColumn)
                    Cells.Add(!Item.IsInEditMode ? Link("Edit:" + Item.ItemIndex, "Editar")
                        : Link(Item is GridDataInsertItem ? "PerformInsert" : "Update:" + Item.ItemIndex, Item is GridDataInsertItem ? "Inserir" : "Atualizar") + Link("Cancel", "Cancelar"));
                else if (Column is GridButtonColumn)
                    Cells.Add(Item.IsInEditMode ? "" : Link(((GridButtonColumn)Column).CommandName + ":" + Item.ItemIndex, ((GridButtonColumn)Column).Text));
                else if (Item.IsInEditMode)
                {
                    var Editor = new TextBox { ID = Bound.UniqueName, Text = Row == null ? "" : Convert.ToString(Row[Bound.DataField]) };
                    Item.EditManager.Editors[Bound.UniqueName] = new GridTextBoxColumnEditor { TextBoxControl = Editor };
                    Cells.Add(Editor);
                }
                else Cells.Add(HttpUtility.HtmlEncode(Convert.ToString(Row[Bound.DataField])));
            }
            AddRow(Item, Cells.ToArray());
            Raise(ItemCreated, Item);
            Item.DataItem = Row;
            Raise(ItemDataBound, Item);
        }

        // Asks for the data (NeedDataSource) unless it was given, and builds the rows again.
        public void Rebind()
        {
            if (DataSource == null && NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            Controls.Clear();
            // Only a DataTable yields rows; any other DataSource renders an empty grid, while
            // RadGrid binds any enumerable source.
            var Rows = DataSource is DataTable ? ((DataTable)DataSource).Rows.Cast<DataRow>().ToList() : new List<DataRow>();
            var Columns = this.Columns.Where(c => c.Visible).ToList();
            if (MasterTableView.IsItemInserted) AddItem(new GridDataInsertItem { ID = "ins", IsInEditMode = true, OwnerTableView = MasterTableView }, null);
            var Keys = new ArrayList();
            MasterTableView._Items = new List<GridDataItem>();
            foreach (var Row in Rows)
            {
                var Item = NewItem<GridDataItem>("r" + Keys.Count, Keys.Count, MasterTableView.DataKeyNames.Select(k => Row[k]).ToArray());
                Item.IsInEditMode = Item.ItemIndex == MasterTableView.EditIndex;
                Keys.Add(Item.Keys);
                MasterTableView._Items.Add(Item);
                AddItem(Item, Row);
            }
            ViewState["Keys"] = Keys;
            var Header = new GridItem { ID = "h" };
            foreach (var Column in Columns)
            {
                var Cell = new TableHeaderCell { Text = Column is GridBoundColumn ? Link("Sort:" + ((GridBoundColumn)Column).DataField, Column.HeaderText) : Column.HeaderText };
                Cell.ApplyStyle(Column.HeaderStyle);
                Header.Cells.Add(Cell);
            }
            Controls.AddAt(0, Header);
            if (MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None)
                Controls.AddAt(0, new GridItem { ID = "c", Cells = { new TableCell { ColumnSpan = Columns.Count, Text = Link("InitInsert", "Adicionar novo registro") } } });
            // AllowPaging is never read. Every row of the DataTable is shown and the page count
            // comes only from VirtualItemCount, whereas RadGrid pages bound data itself unless
            // custom paging is on. For example, 25 with PageSize 10 gives (25 + 9) / 10 = 3 pages.
            int Pages = Math.Max(1, (VirtualItemCount + PageSize - 1) / PageSize);
            var Pager = AddRow(new GridPagerItem { ID = "p", OwnerTableView = MasterTableView }, new LiteralControl(string.Concat(Enumerable.Range(0, Pages).Select(p => p == CurrentPageIndex ? (p + 1) + " " : Link("Page:" + p, (p + 1).ToString())))));
            Pager.Cells[0].ColumnSpan = Columns.Count;
            // The page-size combo is added but never filled or read, so choosing a size here
            // changes nothing, unlike RadGrid.
            Pager.Cells[0].Controls.Add(new RadComboBox { ID = "PageSizeComboBox" });
            Pager.Cells[0].Controls.Add(new Label { ID = "ChangePageSizeLabel", Text = "Itens por página:" });
            Raise(ItemCreated, Pager);
            Raise(ItemDataBound, Pager);
            Bound = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            ViewState["Sort"] = string.Join(",", MasterTableView.SortExpressions.Select(s => s.FieldName + " " + s.SortOrderAsString()));
            if (!Bound) Rebind();
            base.OnPreRender(e);
        }

        // Commands: Sort:field, Page:n, Edit:i, Update:i, Delete:i, InitInsert, PerformInsert, Cancel.
        public void RaisePostBackEvent(string Argument)
        {
            string Command = Argument.Split(':')[0];
            int Index = Argument.Contains(":") && Command != "Sort" ? int.Parse(Argument.Split(':')[1]) : -1;
            // Sort and Page return before ItemCommand is raised, whereas RadGrid raises
            // ItemCommand for these too, along with SortCommand and PageIndexChanged. The stub
            // also never reorders the rows; only SortExpressions changes.
            if (Command == "Sort")
            {
                string Field = Argument.Substring(5);
                var Sort = MasterTableView.SortExpressions.FirstOrDefault(s => s.FieldName == Field);
                if (Sort == null) MasterTableView.SortExpressions.Add(new GridSortExpression { FieldName = Field });
                else if (Sort.SortOrder == GridSortOrder.Ascending) Sort.SortOrder = GridSortOrder.Descending;
                else MasterTableView.SortExpressions.Remove(Sort);
                return;
            }
            if (Command == "Page")
            {
                CurrentPageIndex = Index;
                DataSource = null;
                return;
            }
            GridEditableItem Item = Command == "PerformInsert" ? new GridDataInsertItem { ID = "ins", OwnerTableView = MasterTableView }
                : Index >= 0 ? Items[Index] : new GridDataItem { OwnerTableView = MasterTableView };
            Item.IsInEditMode = Command == "PerformInsert" || Command == "Update";
            var Args = new GridCommandEventArgs { CommandName = Command, Item = Item };
            if (ItemCommand != null) ItemCommand(this, Args);
            var Handler = Command == "Update" ? UpdateCommand : Command == "PerformInsert" ? InsertCommand : Command == "Delete" ? DeleteCommand : null;
            if (Handler != null) Handler(this, Args);
            if (Args.Canceled) return;
            if (Command == "Edit") MasterTableView.EditIndex = Index;
            if (Command == "InitInsert") MasterTableView.IsItemInserted = true;
            if (Command == "Update" || Command == "Cancel") MasterTableView.EditIndex = -1;
            if (Command == "PerformInsert" || Command == "Cancel") MasterTableView.IsItemInserted = false;
            DataSource = null;
            Bound = false;
        }
    }
}
