// Stand-in for Visual WebGUI's Gizmox.WebGUI.Forms (a web UI framework, not served by any registry).
// It does not draw: controls keep their state and raise their events as Windows Forms does, and
// Form.Show writes what the screen shows to standard output.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    public enum DockStyle { None, Top, Bottom, Left, Right, Fill }
    [Flags] public enum AnchorStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }
    public enum ScrollBars { None, Horizontal, Vertical, Both }
    public enum ComboBoxStyle { Simple, DropDown, DropDownList }
    public enum BorderStyle { None, FixedSingle, Fixed3D }
    public enum DataGridViewColumnHeadersHeightSizeMode { EnableResizing, DisableResizing, AutoSize }
    public enum DataGridViewAutoSizeColumnMode { NotSet, None, Fill }

    public class Padding
    {
        public int All, Left, Top, Right, Bottom;
        public Padding() { }
        public Padding(int all) : this(all, all, all, all) { All = all; }
        public Padding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class BorderColor
    {
        public Color Color;
        public BorderColor(Color color) { Color = color; }
    }

    public class Control : Component
    {
        private string text = "";
        public event EventHandler TextChanged;
        public List<Control> Controls { get; } = new List<Control>();
        public string Name { get; set; }
        public string CustomTemplate { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool AllowDrag { get; set; }
        public DockStyle Dock { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Read-only here and derived from Size, whereas in Windows Forms Width can also be set.
        /// </summary>
        public int Width => Size.Width;
        public int TabIndex { get; set; }
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public Padding DockPadding { get; } = new Padding();
        public BorderColor BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                if (text == (value ?? "")) return;
                text = value ?? "";
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }

        internal virtual void Show(Action<string> write)
        {
            if (!Visible) return;
            if (Text != "") write(GetType().Name + " " + Name + ": " + Text);
            for (int i = Controls.Count - 1; i >= 0; i--) Controls[i].Show(write);
        }
    }

    public class UserControl : Control
    {
        private bool loaded;
        public event EventHandler Load;

        /// <summary>
        /// Load fires only from Form.Show and at most once per control, whereas Windows Forms
        /// raises it when the control is first created for display.
        /// </summary>
        internal void RaiseLoad()
        {
            if (loaded) return;
            loaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The host's window: Show raises Load of the user controls inside, once, and prints the screen.</summary>
    public class Form : Control
    {
        public void Show()
        {
            RaiseLoads(this);
            Show(Console.WriteLine);
        }

        private static void RaiseLoads(Control control)
        {
            (control as UserControl)?.RaiseLoad();
            control.Controls.ForEach(RaiseLoads);
        }
    }

    public class Label : Control
    {
        public ContentAlignment TextAlign { get; set; }
    }

    public class TextBox : Control
    {
        public bool Multiline { get; set; }
        public bool ReadOnly { get; set; }
        public ScrollBars ScrollBars { get; set; }
    }

    public class Panel : Control { }

    public class Button : Control
    {
        public event EventHandler Click;

        public void PerformClick()
        {
            if (Visible && Enabled) Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckBox : Control
    {
        private bool isChecked;
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override void Show(Action<string> write)
        {
            if (Visible) write("CheckBox " + Name + ": [" + (Checked ? "x" : " ") + "] " + Text);
        }
    }

    public class ComboBox : Control
    {
        private object dataSource;
        private int selectedIndex = -1;
        public event EventHandler SelectedValueChanged;
        public ComboBoxStyle DropDownStyle { get; set; }
        public bool FormattingEnabled { get; set; }
        public int DropDownWidth { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                selectedIndex = -1;
                Select(RowsOf(value).Count > 0 ? 0 : -1);
            }
        }

        public object SelectedValue
        {
            // With ValueMember left empty, the row is looked up by an empty column name and
            // DataRow throws, whereas Windows Forms then returns the whole item.
            get { return selectedIndex < 0 ? null : RowsOf(dataSource)[selectedIndex][ValueMember]; }
            set { Select(RowsOf(dataSource).FindIndex(r => Equals(r[ValueMember], value))); }
        }

        /// <summary>The rows of a DataTable or DataView source; none for any other source.</summary>
        internal static List<DataRow> RowsOf(object source)
        {
            // Only DataTable and DataView sources are read: a list or array source shows no rows
            // and SelectedValue stays null, while Windows Forms binds any IList.
            DataTable table = source as DataTable ?? (source as DataView)?.ToTable();
            return table == null ? new List<DataRow>() : table.Rows.Cast<DataRow>().ToList();
        }

        private void Select(int index)
        {
            if (index == selectedIndex) return;
            selectedIndex = index;
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal override void Show(Action<string> write)
        {
            if (!Visible) return;
            write("ComboBox " + Name + (Enabled ? ":" : " (locked):"));
            List<DataRow> rows = RowsOf(dataSource);
            for (int i = 0; i < rows.Count; i++)
                write((i == selectedIndex ? "  > " : "    ") + rows[i][DisplayMember]);
        }
    }

    public class ToolTip : Component
    {
        private readonly Dictionary<Control, string> tips = new Dictionary<Control, string>();
        public void SetToolTip(Control control, string caption) { tips[control] = caption; }
    }

    public static class MessageBox
    {
        /// <summary>
        /// Prints the text and returns at once, with no result, whereas Windows Forms'
        /// MessageBox.Show blocks until the box is closed and returns a DialogResult.
        /// </summary>
        public static void Show(string text) { Console.WriteLine("MessageBox: " + text); }
    }
}

namespace Gizmox.WebGUI.Forms.Client
{
    public class ClientStorage : System.ComponentModel.Component
    {
        public string Description { get; set; }
        public ushort MajorVersion { get; set; }
        public ushort MinorVersion { get; set; }
    }
}
