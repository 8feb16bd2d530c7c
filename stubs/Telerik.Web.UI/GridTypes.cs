// Stand-in for the commercial Telerik.Web.UI library: own code written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Only None and Top are defined in this stub, unlike Telerik, which also offers Bottom and
    /// TopAndBottom for placing the command row.
    /// </summary>
    public enum GridCommandItemDisplay { None, Top }

    public enum GridSortOrder { None, Ascending, Descending }

    // ---- Event arguments and handlers ----

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    /// <summary>
    /// This stub carries no data, unlike Telerik, whose arguments also tell why the grid is asking
    /// for data (RebindReason).
    /// </summary>
    public class GridNeedDataSourceEventArgs : EventArgs { }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }

    /// <summary>
    /// This stub holds only the row, the command name and Canceled, unlike Telerik, whose arguments
    /// also carry CommandArgument and CommandSource.
    /// </summary>
    public class GridCommandEventArgs : EventArgs
    {
        public GridCommandEventArgs(GridItem item, string commandName)
        {
            Item = item;
            CommandName = commandName;
        }
        public GridItem Item { get; private set; }
        public string CommandName { get; private set; }
        public bool Canceled { get; set; }
    }

    public class GridExportSettings
    {
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
    }

    // ---- Sorting ----

    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
        public string SortOrderAsString()
        {
            return SortOrder == GridSortOrder.Descending ? "DESC" : SortOrder == GridSortOrder.Ascending ? "ASC" : "";
        }
        public override string ToString() { return FieldName + " " + SortOrderAsString(); }
    }

    public class GridSortExpressionCollection : IEnumerable<GridSortExpression>
    {
        private readonly List<GridSortExpression> list = new List<GridSortExpression>();
        public int Count { get { return list.Count; } }
        internal void Add(GridSortExpression expression) { list.Add(expression); }
        internal void Clear() { list.Clear(); }
        internal GridSortExpression Find(string fieldName)
        {
            foreach (GridSortExpression se in list)
                if (se.FieldName == fieldName) return se;
            return null;
        }
        public IEnumerator<GridSortExpression> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }

        /// <summary>"field ASC,other DESC" for the grid's view state.</summary>
        internal string Serialize()
        {
            List<string> parts = new List<string>();
            foreach (GridSortExpression se in list) parts.Add(se.ToString());
            return string.Join(",", parts.ToArray());
        }
        internal void Deserialize(string text)
        {
            list.Clear();
            if (string.IsNullOrEmpty(text)) return;
            foreach (string part in text.Split(','))
            {
                int space = part.LastIndexOf(' ');
                if (space <= 0) continue;
                list.Add(new GridSortExpression
                {
                    FieldName = part.Substring(0, space),
                    SortOrder = part.Substring(space + 1) == "DESC" ? GridSortOrder.Descending : GridSortOrder.Ascending
                });
            }
        }
    }

    // ---- Columns ----

    public class GridColumn
    {
        private readonly TableItemStyle headerStyle = new TableItemStyle();

        public GridColumn() { Visible = true; }

        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public bool Visible { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle HeaderStyle { get { return headerStyle; } }

        public virtual string ColumnType { get { return GetType().Name; } }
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

    public class GridColumnCollection : Collection<GridColumn> { }

    // ---- Editors ----

    public abstract class GridColumnEditorBase { }

    public class GridTextBoxColumnEditor : GridColumnEditorBase
    {
        internal GridTextBoxColumnEditor(TextBox textBox) { TextBoxControl = textBox; }
        public TextBox TextBoxControl { get; private set; }
        /// <summary>Form key to read the typed text from, or null when posted values are not to be used.</summary>
        internal string PostedKey { get; set; }
    }

    public class GridEditManager
    {
        private readonly Dictionary<string, GridColumnEditorBase> editors = new Dictionary<string, GridColumnEditorBase>();
        internal void Add(string uniqueName, GridColumnEditorBase editor) { editors[uniqueName] = editor; }
        public GridColumnEditorBase GetColumnEditor(string uniqueName)
        {
            GridColumnEditorBase editor;
            return uniqueName != null && editors.TryGetValue(uniqueName, out editor) ? editor : null;
        }
    }

    // ---- Items (rows) ----

    public class GridItem : TableRow, INamingContainer
    {
        public GridItem() { ItemIndex = -1; }
        public bool Expanded { get; set; }
        public bool IsInEditMode { get; internal set; }
        public int ItemIndex { get; internal set; }
        public GridTableView OwnerTableView { get; internal set; }
        /// <summary>True for rows made of a single cell that spans all visible columns.</summary>
        internal bool SpansAllColumns { get; set; }

        internal TableCell CellOf(GridColumn column)
        {
            int index = OwnerTableView == null || column == null ? -1 : OwnerTableView.Columns.IndexOf(column);
            return index >= 0 && index < Cells.Count && !SpansAllColumns ? Cells[index] : null;
        }
    }

    public class GridEditableItem : GridItem
    {
        private readonly GridEditManager editManager = new GridEditManager();
        internal readonly Dictionary<string, object> DataKeyValues = new Dictionary<string, object>();
        internal readonly Dictionary<string, object> DataValues = new Dictionary<string, object>();

        public GridEditManager EditManager { get { return editManager; } }

        public object GetDataKeyValue(string keyName)
        {
            object value;
            return keyName != null && DataKeyValues.TryGetValue(keyName, out value) ? value : null;
        }

        public TableCell this[GridColumn column] { get { return CellOf(column); } }
    }

    public class GridDataItem : GridEditableItem { }

    public class GridDataInsertItem : GridDataItem { }

    public class GridHeaderItem : GridItem { }

    public class GridCommandItem : GridItem { }

    public class GridPagerItem : GridItem { }

    public class GridDataItemCollection : IEnumerable<GridDataItem>
    {
        private readonly List<GridDataItem> list = new List<GridDataItem>();
        public int Count { get { return list.Count; } }
        public GridDataItem this[int index] { get { return list[index]; } }
        internal void Add(GridDataItem item) { list.Add(item); }
        internal void Clear() { list.Clear(); }
        public IEnumerator<GridDataItem> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
