// Stand-in for Visual WebGUI's grid (Gizmox.WebGUI.Forms.DataGridView): rows, cells and columns as
// Windows Forms has them; it does not draw, Form.Show prints its rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    public delegate void DataGridViewCellEventHandler(object sender, DataGridViewCellEventArgs e);

    public class DataGridViewCellEventArgs : EventArgs
    {
        public int ColumnIndex { get; }
        public int RowIndex { get; }
        public DataGridViewCellEventArgs(int columnIndex, int rowIndex) { ColumnIndex = columnIndex; RowIndex = rowIndex; }
    }

    public class DataGridViewCellStyle
    {
        public IFormatProvider FormatProvider { get; set; }
    }

    public class DataGridViewColumn
    {
        public int Index { get; internal set; } = -1;
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public bool ReadOnly { get; set; }
        public int Width { get; set; }
        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
        public DataGridViewCellStyle DefaultCellStyle { get; set; }
        internal virtual string TextOf(object value) => Convert.ToString(value);
    }

    public class DataGridViewTextBoxColumn : DataGridViewColumn { }

    public class DataGridViewComboBoxColumn : DataGridViewColumn
    {
        public bool AutoComplete { get; set; }
        public bool DisplayStyleForCurrentCellOnly { get; set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public int DropDownWidth { get; set; }

        internal override string TextOf(object value) =>
            ComboBox.RowsOf(DataSource).Where(r => Equals(r[ValueMember], value))
                .Select(r => Convert.ToString(r[DisplayMember])).DefaultIfEmpty(Convert.ToString(value)).First();
    }

    public class DataGridViewColumnCollection : List<DataGridViewColumn>
    {
        public void AddRange(params DataGridViewColumn[] columns)
        {
            foreach (DataGridViewColumn column in columns)
            {
                // Only AddRange numbers the columns; a column added through the inherited List.Add
                // keeps Index -1, whereas Windows Forms' column collection numbers a column on any
                // add.
                column.Index = Count;
                Add(column);
            }
        }
    }

    public class DataGridViewCell
    {
        private readonly DataGridViewRow row;
        private readonly int columnIndex;
        private object value;

        internal DataGridViewCell(DataGridViewRow row, int columnIndex, object value)
        {
            this.row = row;
            this.columnIndex = columnIndex;
            this.value = value;
        }

        /// <summary>Setting the value of a cell on a row of the grid raises the grid's CellValueChanged.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                row.Grid?.OnCellValueChanged(new DataGridViewCellEventArgs(columnIndex, row.Grid.Rows.IndexOf(row)));
            }
        }
    }

    public class DataGridViewRow
    {
        internal DataGridView Grid;
        public List<DataGridViewCell> Cells { get; } = new List<DataGridViewCell>();
        public object Tag { get; set; }
        public DataGridViewCellStyle DefaultCellStyle { get; } = new DataGridViewCellStyle();
    }

    public class DataGridViewRowCollection : List<DataGridViewRow>
    {
        private readonly DataGridView grid;
        internal DataGridViewRowCollection(DataGridView grid) { this.grid = grid; }

        /// <summary>Adds a row holding these values, one a column; raises no CellValueChanged.</summary>
        public int Add(params object[] values)
        {
            // Each new row is built from scratch, not cloned from RowTemplate as in Windows Forms,
            // so settings made on RowTemplate never reach the rows.
            DataGridViewRow row = new DataGridViewRow { Grid = grid };
            for (int i = 0; i < grid.Columns.Count; i++)
                row.Cells.Add(new DataGridViewCell(row, i, i < values.Length ? values[i] : null));
            base.Add(row);
            return Count - 1;
        }
    }

    public class DataGridView : Control, ISupportInitialize
    {
        public event DataGridViewCellEventHandler CellValueChanged;
        public DataGridViewColumnCollection Columns { get; } = new DataGridViewColumnCollection();
        public DataGridViewRowCollection Rows { get; }
        public DataGridViewRow RowTemplate { get; } = new DataGridViewRow();
        public bool ReadOnly { get; set; }
        public bool AllowUserToAddRows { get; set; }
        public bool AllowUserToDeleteRows { get; set; }
        public bool AllowUserToResizeColumns { get; set; }
        public bool AllowUserToResizeRows { get; set; }
        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode { get; set; }

        public DataGridView() { Rows = new DataGridViewRowCollection(this); }

        public void BeginInit() { }
        public void EndInit() { }

        internal void OnCellValueChanged(DataGridViewCellEventArgs e) => CellValueChanged?.Invoke(this, e);

        internal override void Show(Action<string> write)
        {
            if (!Visible) return;
            write("DataGridView " + Name + (ReadOnly ? " (read-only):" : ":"));
            write("  " + string.Join(" | ", Columns.Select(c => c.HeaderText)));
            foreach (DataGridViewRow row in Rows)
                write("  " + string.Join(" | ", Columns.Select(c => c.TextOf(row.Cells[c.Index].Value))));
        }
    }
}
