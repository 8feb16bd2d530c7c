// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>The grid's table: columns, keys and the edit/insert/sort state (kept in the grid's view state).</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class GridTableView
    {
        private readonly GridColumnCollection columns = new GridColumnCollection();
        private readonly GridSortExpressionCollection sortExpressions = new GridSortExpressionCollection();
        private readonly GridDataItemCollection items = new GridDataItemCollection();

        public GridTableView()
        {
            DataKeyNames = new string[0];
            EditIndex = -1;
        }

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns { get { return columns; } }

        public GridCommandItemDisplay CommandItemDisplay { get; set; }

        public GridSortExpressionCollection SortExpressions { get { return sortExpressions; } }

        /// <summary>The data rows of the current page.</summary>
        public GridDataItemCollection Items { get { return items; } }

        public bool IsItemInserted { get; set; }

        /// <summary>Index of the row being edited, or -1.</summary>
        internal int EditIndex { get; set; }

        public void ClearEditItems() { EditIndex = -1; }

        /// <summary>
        /// values[DataField] for every bound column: the typed text (empty gives null) when the item is
        /// being edited or inserted, otherwise the bound data value.
        /// </summary>
        public void ExtractValuesFromItem(IDictionary values, GridEditableItem item)
        {
            foreach (GridColumn column in columns)
            {
                GridBoundColumn bound = column as GridBoundColumn;
                if (bound == null || string.IsNullOrEmpty(bound.DataField)) continue;
                if (!item.IsInEditMode)
                {
                    object value;
                    item.DataValues.TryGetValue(bound.DataField, out value);
                    values[bound.DataField] = value;
                    continue;
                }
                GridTextBoxColumnEditor editor = item.EditManager.GetColumnEditor(bound.UniqueName) as GridTextBoxColumnEditor;
                string text = null;
                if (editor != null)
                {
                    HttpContext context = HttpContext.Current;
                    if (editor.PostedKey != null && context != null)
                        text = context.Request.Form[editor.PostedKey];
                    if (text == null)
                        text = editor.TextBoxControl.Text;
                }
                values[bound.DataField] = string.IsNullOrEmpty(text) ? null : text;
            }
        }
    }

    /// <summary>
    /// A data grid with custom paging, sorting, one edit row and one insert row. Rows are rebuilt from
    /// NeedDataSource on every request; only the paging, edit, insert and sort state is kept in view state.
    /// There is no AJAX: every command is a full postback to this control.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
    {
        private readonly GridTableView masterTableView = new GridTableView();
        private readonly GridExportSettings exportSettings = new GridExportSettings();
        private GridFilterMenu filterMenu;
        private int currentPageIndex;
        private int pageSize = 10;

        private bool boundThisRequest;
        private bool ignorePostedRowValues;
        private GridHeaderItem headerItem;
        private GridCommandItem commandItem;
        private GridDataInsertItem insertItem;
        private GridPagerItem pagerItem;

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler DeleteCommand;

        public object DataSource { get; set; }
        public int CurrentPageIndex { get { return currentPageIndex; } set { currentPageIndex = Math.Max(0, value); } }
        public int PageSize { get { return pageSize; } set { pageSize = value > 0 ? value : 10; } }
        public int VirtualItemCount { get; set; }
        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool AllowCustomPaging { get; set; }

        public GridExportSettings ExportSettings { get { return exportSettings; } }
        public GridDataItemCollection Items { get { return masterTableView.Items; } }
        public GridColumnCollection Columns { get { return masterTableView.Columns; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridTableView MasterTableView { get { return masterTableView; } }

        public GridFilterMenu FilterMenu { get { return filterMenu ?? (filterMenu = new GridFilterMenu()); } }

        /// <summary>Raises NeedDataSource and rebuilds all rows from DataSource, synchronously.</summary>
        public void Rebind()
        {
            if (NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            CreateItems();
            boundThisRequest = true;
        }

        // ---- Postback commands ----

        public void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument)) return;
            Rebind();
            int separator = eventArgument.IndexOf('$');
            string command = separator < 0 ? eventArgument : eventArgument.Substring(0, separator);
            string argument = separator < 0 ? "" : eventArgument.Substring(separator + 1);
            int number;
            bool isNumber = int.TryParse(argument, NumberStyles.None, CultureInfo.InvariantCulture, out number);

            GridItem item;
            string commandName = command;
            switch (command)
            {
                case "InitInsert": item = commandItem; break;
                case "PerformInsert": item = insertItem; break;
                case "CancelInsert": item = insertItem; commandName = "Cancel"; break;
                case "Page": item = isNumber ? pagerItem : null; break;
                case "Sort": item = headerItem; break;
                default: item = isNumber && number < Items.Count ? Items[number] : null; break;
            }
            if (item == null) return;

            GridCommandEventArgs e = new GridCommandEventArgs(item, commandName);
            if (ItemCommand != null) ItemCommand(this, e);
            if (e.Canceled) return;

            GridTableView view = masterTableView;
            switch (command)
            {
                case "Edit":
                    view.EditIndex = item.ItemIndex;
                    view.IsItemInserted = false;
                    break;
                case "Cancel":
                case "CancelInsert":
                    view.EditIndex = -1;
                    view.IsItemInserted = false;
                    break;
                case "InitInsert":
                    view.IsItemInserted = true;
                    view.EditIndex = -1;
                    break;
                case "Update":
                    if (UpdateCommand != null) UpdateCommand(this, e);
                    if (e.Canceled) return;
                    view.EditIndex = -1;
                    break;
                case "PerformInsert":
                    if (InsertCommand != null) InsertCommand(this, e);
                    if (e.Canceled) return;
                    view.IsItemInserted = false;
                    break;
                case "Delete":
                    if (DeleteCommand != null) DeleteCommand(this, e);
                    if (e.Canceled) return;
                    ignorePostedRowValues = true;
                    break;
                case "Page":
                    CurrentPageIndex = number - 1;
                    ignorePostedRowValues = true;
                    break;
                case "Sort":
                    GridSortExpression current = view.SortExpressions.Find(argument);
                    GridSortOrder next = current == null ? GridSortOrder.Ascending
                        : current.SortOrder == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.None;
                    view.SortExpressions.Clear();
                    if (next != GridSortOrder.None)
                        view.SortExpressions.Add(new GridSortExpression { FieldName = argument, SortOrder = next });
                    CurrentPageIndex = 0;
                    ignorePostedRowValues = true;
                    break;
            }
            Rebind();
        }

        // ---- Lifecycle and state ----

        protected override void OnPreRender(EventArgs e)
        {
            if (!boundThisRequest) Rebind();
            base.OnPreRender(e);
        }

        protected override object SaveViewState()
        {
            return new object[]
            {
                base.SaveViewState(), currentPageIndex, pageSize,
                masterTableView.EditIndex, masterTableView.IsItemInserted, masterTableView.SortExpressions.Serialize()
            };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = (object[])savedState;
            base.LoadViewState(state[0]);
            currentPageIndex = (int)state[1];
            pageSize = (int)state[2];
            masterTableView.EditIndex = (int)state[3];
            masterTableView.IsItemInserted = (bool)state[4];
            masterTableView.SortExpressions.Deserialize((string)state[5]);
        }

        // ---- Building the rows ----

        private void CreateItems()
        {
            Controls.Clear();
            ClearChildViewState();
            GridTableView view = masterTableView;
            view.Items.Clear();
            headerItem = null;
            commandItem = null;
            insertItem = null;
            pagerItem = null;

            List<object> rows = new List<object>();
            object source = DataSource;
            if (source is IListSource) source = ((IListSource)source).GetList();
            if (source != null)
                foreach (object row in (IEnumerable)source) rows.Add(row);

            CreateHeaderItem();
            if (view.CommandItemDisplay != GridCommandItemDisplay.None) CreateCommandItem();
            if (view.IsItemInserted) CreateInsertItem();

            for (int i = 0; i < rows.Count; i++)
            {
                bool editing = i == view.EditIndex;
                GridDataItem item = AddItem(new GridDataItem(), "Item" + i.ToString(CultureInfo.InvariantCulture), i, editing);
                item.CssClass = editing ? "rgEditRow" : i % 2 == 0 ? "rgRow" : "rgAltRow";
                view.Items.Add(item);
                CreateRowCells(item);
                Raise(ItemCreated, item);
                FillRowValues(item, rows[i], !ignorePostedRowValues);
                Raise(ItemDataBound, item);
            }
            if (rows.Count == 0)
            {
                GridItem none = AddItem(new GridItem(), "NoRecords", -1, false);
                none.SpansAllColumns = true;
                none.Cells.Add(new TableCell());
                Raise(ItemCreated, none);
                // The no-records text is fixed here. In Telerik it comes from the table view's
                // NoMasterRecordsText, which defaults to "No records to display."
                none.Cells[0].Text = "Nenhum registro";
                Raise(ItemDataBound, none);
            }

            // Every row of DataSource is shown, and the page count comes from VirtualItemCount
            // whether or not AllowCustomPaging is set. The stub never cuts the rows to the current
            // page. Telerik does page the data itself when custom paging is off.
            if (AllowPaging) CreatePagerItem(VirtualItemCount);
        }

        private T AddItem<T>(T item, string id, int index, bool editMode) where T : GridItem
        {
            item.ID = id;
            item.ItemIndex = index;
            item.IsInEditMode = editMode;
            item.OwnerTableView = masterTableView;
            item.EnableViewState = false;
            Controls.Add(item);
            return item;
        }

        private void Raise(GridItemEventHandler handler, GridItem item)
        {
            if (handler != null) handler(this, new GridItemEventArgs(item));
        }

        /// <summary>A postback link; the text is HTML.</summary>
        private LiteralControl Link(string html, string argument)
        {
            string href = Page.ClientScript.GetPostBackClientHyperlink(this, argument);
            return new LiteralControl("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + html + "</a>");
        }

        private void CreateHeaderItem()
        {
            GridHeaderItem header = AddItem(new GridHeaderItem(), "Header", -1, false);
            header.CssClass = "rgHeader";
            headerItem = header;
            foreach (GridColumn column in Columns) header.Cells.Add(new TableHeaderCell());
            Raise(ItemCreated, header);
            for (int i = 0; i < Columns.Count; i++)
            {
                GridColumn column = Columns[i];
                TableCell cell = header.Cells[i];
                string text = HttpUtility.HtmlEncode(column.HeaderText ?? "");
                GridBoundColumn bound = column as GridBoundColumn;
                if (AllowSorting && bound != null && !string.IsNullOrEmpty(bound.DataField))
                {
                    cell.Controls.Add(Link(text.Length > 0 ? text : HttpUtility.HtmlEncode(bound.DataField), "Sort$" + bound.DataField));
                    GridSortExpression sort = masterTableView.SortExpressions.Find(bound.DataField);
                    if (sort != null)
                        cell.Controls.Add(new LiteralControl(sort.SortOrder == GridSortOrder.Descending ? " &#9660;" : " &#9650;"));
                }
                else
                    cell.Text = text.Length > 0 ? text : "&nbsp;";
            }
            Raise(ItemDataBound, header);
        }

        private void CreateCommandItem()
        {
            GridCommandItem item = AddItem(new GridCommandItem(), "CommandTop", -1, false);
            item.CssClass = "rgCommandRow";
            item.SpansAllColumns = true;
            commandItem = item;
            TableCell cell = new TableCell();
            item.Cells.Add(cell);
            // The command row holds only this insert link, with fixed text. In Telerik the text
            // comes from CommandItemSettings.AddNewRecordText, and the row by default also has a
            // refresh button.
            cell.Controls.Add(Link("Adicionar novo registro", "InitInsert"));
            Raise(ItemCreated, item);
            Raise(ItemDataBound, item);
        }

        private void CreateInsertItem()
        {
            GridDataInsertItem item = AddItem(new GridDataInsertItem(), "InsertItem", -1, true);
            item.CssClass = "rgEditRow";
            insertItem = item;
            CreateRowCells(item);
            Raise(ItemCreated, item);
            FillRowValues(item, null, true);
            Raise(ItemDataBound, item);
        }

        /// <summary>One cell per column: editors in edit/insert mode, command links, empty cells for the values.</summary>
        private void CreateRowCells(GridEditableItem item)
        {
            bool inserting = item is GridDataInsertItem;
            string index = item.ItemIndex.ToString(CultureInfo.InvariantCulture);
            for (int i = 0; i < Columns.Count; i++)
            {
                GridColumn column = Columns[i];
                TableCell cell = new TableCell();
                item.Cells.Add(cell);
                if (column is GridBoundColumn)
                {
                    if (!item.IsInEditMode) continue;
                    TextBox box = new TextBox();
                    box.ID = string.IsNullOrEmpty(column.UniqueName) ? "Column" + i.ToString(CultureInfo.InvariantCulture) : column.UniqueName;
                    cell.Controls.Add(box);
                    item.EditManager.Add(column.UniqueName, new GridTextBoxColumnEditor(box));
                }
                else if (column is GridEditCommandColumn)
                {
                    // The insert, update, cancel and edit link texts are fixed here. In Telerik,
                    // GridEditCommandColumn's InsertText, UpdateText, CancelText and EditText
                    // properties set them.
                    if (inserting)
                    {
                        cell.Controls.Add(Link("Inserir", "PerformInsert"));
                        cell.Controls.Add(new LiteralControl(" "));
                        cell.Controls.Add(Link("Cancelar", "CancelInsert"));
                    }
                    else if (item.IsInEditMode)
                    {
                        cell.Controls.Add(Link("Atualizar", "Update$" + index));
                        cell.Controls.Add(new LiteralControl(" "));
                        cell.Controls.Add(Link("Cancelar", "Cancel$" + index));
                    }
                    else
                        cell.Controls.Add(Link("Editar", "Edit$" + index));
                }
                else if (column is GridButtonColumn && !inserting)
                {
                    GridButtonColumn button = (GridButtonColumn)column;
                    if (!string.IsNullOrEmpty(button.CommandName))
                        cell.Controls.Add(Link(HttpUtility.HtmlEncode(button.Text ?? button.CommandName), button.CommandName + "$" + index));
                }
            }
        }

        /// <summary>Keys, values and editor texts of a row (row is null for the insert row).</summary>
        private void FillRowValues(GridEditableItem item, object row, bool usePostedValues)
        {
            if (row != null)
                foreach (string key in masterTableView.DataKeyNames)
                    if (!string.IsNullOrEmpty(key)) item.DataKeyValues[key] = DataBinder.Eval(row, key);
            bool postBack = Page != null && Page.IsPostBack;
            for (int i = 0; i < Columns.Count; i++)
            {
                GridBoundColumn column = Columns[i] as GridBoundColumn;
                if (column == null || string.IsNullOrEmpty(column.DataField)) continue;
                object value = row == null ? null : DataBinder.Eval(row, column.DataField);
                if (value is DBNull) value = null;
                item.DataValues[column.DataField] = value;
                string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
                GridTextBoxColumnEditor editor = item.EditManager.GetColumnEditor(column.UniqueName) as GridTextBoxColumnEditor;
                if (item.IsInEditMode && editor != null)
                {
                    string posted = null;
                    if (usePostedValues && postBack)
                    {
                        editor.PostedKey = editor.TextBoxControl.UniqueID;
                        posted = Page.Request.Form[editor.PostedKey];
                    }
                    editor.TextBoxControl.Text = posted ?? text;
                }
                else
                    item.Cells[i].Text = text.Length > 0 ? HttpUtility.HtmlEncode(text) : "&nbsp;";
            }
        }

        private void CreatePagerItem(int total)
        {
            GridPagerItem pager = AddItem(new GridPagerItem(), "Pager", -1, false);
            pager.CssClass = "rgPager";
            pager.SpansAllColumns = true;
            pagerItem = pager;
            TableCell cell = new TableCell();
            pager.Cells.Add(cell);
            int pages = total <= 0 ? 1 : (total + PageSize - 1) / PageSize;
            int current = CurrentPageIndex;
            ControlCollection parts = cell.Controls;

            if (current > 0) parts.Add(Link("&lsaquo; Anterior", "Page$" + current.ToString(CultureInfo.InvariantCulture)));
            for (int p = 0; p < pages; p++)
            {
                string number = (p + 1).ToString(CultureInfo.InvariantCulture);
                parts.Add(new LiteralControl(" "));
                parts.Add(p == current ? (Control)new LiteralControl("<b>" + number + "</b>") : Link(number, "Page$" + number));
            }
            if (current < pages - 1) { parts.Add(new LiteralControl(" ")); parts.Add(Link("Pr&oacute;xima &rsaquo;", "Page$" + (current + 2).ToString(CultureInfo.InvariantCulture))); }

            parts.Add(new LiteralControl(" &nbsp; "));
            // The page size is set in the markup: the label and box that would change it stay empty.
            parts.Add(new Label { ID = "ChangePageSizeLabel" });
            parts.Add(new RadComboBox { ID = "PageSizeComboBox" });

            parts.Add(new LiteralControl(" &nbsp; P&aacute;gina " + (current + 1).ToString(CultureInfo.InvariantCulture)
                + " de " + pages.ToString(CultureInfo.InvariantCulture)));
            Raise(ItemCreated, pager);
            Raise(ItemDataBound, pager);
        }

        // ---- Rendering ----

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadGrid");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Column visibility, header styles and the command rows may change up to PreRender, so they are applied here.
            int visibleColumns = 0;
            foreach (GridColumn column in Columns) if (column.Visible) visibleColumns++;
            foreach (Control control in Controls)
            {
                GridItem item = control as GridItem;
                if (item == null) continue;
                if (item is GridCommandItem) item.Visible = masterTableView.CommandItemDisplay != GridCommandItemDisplay.None;
                if (item.SpansAllColumns)
                {
                    if (item.Cells.Count > 0) item.Cells[0].ColumnSpan = Math.Max(1, visibleColumns);
                    continue;
                }
                for (int i = 0; i < item.Cells.Count && i < Columns.Count; i++)
                {
                    item.Cells[i].Visible = Columns[i].Visible;
                    if (item is GridHeaderItem) item.Cells[i].ApplyStyle(Columns[i].HeaderStyle);
                }
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgMasterTable");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            RenderChildren(writer);
            writer.RenderEndTag();
        }
    }
}
