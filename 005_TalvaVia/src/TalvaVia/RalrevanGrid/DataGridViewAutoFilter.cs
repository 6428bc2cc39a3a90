/*
 * Column type and header cell that filter a grid's bound DataView from a drop-down of column
 * values. The header cell lists the distinct values of its column in a ListBox under the header.
 * On a choice it rewrites only its own clause inside the view's RowFilter, so clauses from several
 * columns combine with AND. RemoveFilter clears each such clause; filtering works only when the
 * grid's data source is a DataView or a BindingSource over one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace TalvaVia.RalrevanGrid
{
    /// <summary>
    /// A text column whose header can filter the grid's bound view by one of the column's values.
    /// </summary>
    public class DataGridViewAutoFilterTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewAutoFilterTextBoxColumn()
        {
            // The column's FilteringEnabled is kept on this header cell; the property below reads
            // and casts it.
            HeaderCell = new DataGridViewAutoFilterColumnHeaderCell();
        }
        public bool FilteringEnabled
        {
            get
            {
                return ((DataGridViewAutoFilterColumnHeaderCell)HeaderCell).FilteringEnabled;
            }
            set
            {
                ((DataGridViewAutoFilterColumnHeaderCell)HeaderCell).FilteringEnabled = value;
            }
        }
        /// <summary>
        /// Takes every column filter off the grid's view; a filter set on the view by other code
        /// stays.
        /// </summary>
        public static void RemoveFilter(DataGridView dataGridView)
        {
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                DataGridViewAutoFilterColumnHeaderCell headerCell = column.HeaderCell as DataGridViewAutoFilterColumnHeaderCell;
                if (headerCell != null)
                    headerCell.ApplyFilter(null);
            }
        }
    }

    public class DataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private const string AllValues = "(All)";
        private string _Clause = null;
        private ListBox _DropDownList;
        public bool FilteringEnabled { get; set; }

        public override object Clone()
        {
            // base.Clone creates this derived type but copies only base properties, so
            // FilteringEnabled is carried over here.
            DataGridViewAutoFilterColumnHeaderCell cell = (DataGridViewAutoFilterColumnHeaderCell)base.Clone();
            cell.FilteringEnabled = FilteringEnabled;
            return cell;
        }
        private DataView BoundView
        {
            get
            {
                if (DataGridView == null)
                    return null;
                BindingSource bindingSource = DataGridView.DataSource as BindingSource;
                // A BindingSource is looked through to its List; a DataTable or any other source
                // yields null, which makes the filter methods return without effect.
                return (bindingSource != null ? bindingSource.List : DataGridView.DataSource) as DataView;
            }
        }
        /// <summary>
        /// Lists "(All)" and the distinct values the column holds in the bound table below the
        /// header; choosing one filters the view by it.
        /// </summary>
        public void ShowDropDownList()
        {
            DataView view = BoundView;
            if (!FilteringEnabled || view == null || !view.Table.Columns.Contains(OwningColumn.DataPropertyName))
                return;
            SortedSet<string> values = new SortedSet<string>();
            // Reads the whole table, not the view, so values already hidden by a filter are still
            // offered; deleted rows are skipped because their values can no longer be read, and
            // DBNull is left out.
            foreach (DataRow row in view.Table.Rows)
                if (row.RowState != DataRowState.Deleted && row[OwningColumn.DataPropertyName] != DBNull.Value)
                    values.Add(Convert.ToString(row[OwningColumn.DataPropertyName]));
            HideDropDownList();
            _DropDownList = new ListBox();
            _DropDownList.Items.Add(AllValues);
            foreach (string value in values)
                _DropDownList.Items.Add(value);
            _DropDownList.SelectedIndex = 0;
            Rectangle bounds = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            // Height allows one row more than the items and is capped at 200: three values plus
            // (All) give five item heights.
            _DropDownList.SetBounds(bounds.Left, bounds.Bottom, Math.Max(bounds.Width, 120), Math.Min(200, (_DropDownList.Items.Count + 1) * _DropDownList.ItemHeight));
            _DropDownList.MouseClick += delegate { ChooseValue(); };
            _DropDownList.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                    ChooseValue();
                else if (e.KeyCode == Keys.Escape)
                    HideDropDownList();
            };
            _DropDownList.LostFocus += delegate { HideDropDownList(); };
            DataGridView.Controls.Add(_DropDownList);
            _DropDownList.Focus();
        }
        private void ChooseValue()
        {
            if (_DropDownList == null || _DropDownList.SelectedItem == null)
                return;
            string value = _DropDownList.SelectedItem.ToString();
            HideDropDownList();
            // (All) maps to null, which removes this column's clause and adds none.
            ApplyFilter(value == AllValues ? null : value);
        }
        private void HideDropDownList()
        {
            if (_DropDownList == null)
                return;
            ListBox list = _DropDownList;
            // The field is cleared before removal and disposal: taking away the focused list
            // raises LostFocus, which calls back in here and now returns at the null check.
            _DropDownList = null;
            if (list.Parent != null)
                list.Parent.Controls.Remove(list);
            list.Dispose();
        }
        /// <summary>
        /// Replaces this column's clause in the view's RowFilter; null takes it off.
        /// </summary>
        internal void ApplyFilter(string value)
        {
            DataView view = BoundView;
            if (view == null)
                return;
            string filter = view.RowFilter ?? string.Empty;
            if (_Clause != null)
                filter = filter.Replace(" AND " + _Clause, string.Empty).Replace(_Clause + " AND ", string.Empty).Replace(_Clause, string.Empty).Trim();
            _Clause = null;
            if (value != null)
            {
                // A ] in the column name is escaped so the bracketed name stays valid in the
                // filter expression.
                string column = OwningColumn.DataPropertyName.Replace("]", "\\]");
                Type type = view.Table.Columns[OwningColumn.DataPropertyName].DataType;
                // Enum columns compare as their numeric value, parsed from the chosen name; other
                // types are converted to string and compared with single quotes doubled, so O'Neil
                // becomes 'O''Neil'.
                _Clause = type.IsEnum
                    ? "([" + column + "] = " + Convert.ToInt64(Enum.Parse(type, value)) + ")"
                    : "(Convert([" + column + "], 'System.String') = '" + value.Replace("'", "''") + "')";
                filter = filter.Length == 0 ? _Clause : filter + " AND " + _Clause;
            }
            view.RowFilter = filter;
        }
    }
}
