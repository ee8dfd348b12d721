using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenrazo.Applications.Framework
{
    /// <summary>
    /// The label of a data control; a required field is shown with a trailing asterisk.
    /// </summary>
    public class DataLabel : Label
    {
        private bool required;

        [DefaultValue(false)]
        public bool Required
        {
            get { return required; }
            set
            {
                required = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (required)
            {
                var width = TextRenderer.MeasureText(Text ?? string.Empty, Font).Width;
                TextRenderer.DrawText(e.Graphics, "*", Font, new Point(Math.Min(width, Width - 10), 0), Color.Red);
            }
        }
    }

    /// <summary>
    /// The bar at the bottom of a dialog that holds its buttons.
    /// </summary>
    public class Footer : Panel
    {
        public Footer()
        {
            Dock = DockStyle.Bottom;
            Height = 44;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(ControlPaint.Dark(BackColor)))
            {
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
            }
        }
    }

    /// <summary>
    /// A data grid; with AllowUserToFilterRows a filter box above the rows filters the bound list
    /// by the current column.
    /// </summary>
    public class GridControl : DataGridView
    {
        private TextBox filterBox;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            RowHeadersVisible = false;
        }

        [DefaultValue(false)]
        public bool AllowUserToFilterRows
        {
            get { return filterBox != null; }
            set
            {
                if (value == AllowUserToFilterRows) return;
                if (value)
                {
                    filterBox = new TextBox { Dock = DockStyle.Bottom };
                    filterBox.TextChanged += (sender, e) => ApplyFilter();
                    Controls.Add(filterBox);
                }
                else
                {
                    Controls.Remove(filterBox);
                    filterBox.Dispose();
                    filterBox = null;
                }
            }
        }

        private void ApplyFilter()
        {
            var list = (DataSource as BindingSource)?.List as IBindingListView ?? DataSource as IBindingListView;
            var column = CurrentCell != null ? Columns[CurrentCell.ColumnIndex] : Columns.Cast<DataGridViewColumn>().FirstOrDefault();
            if (list == null || !list.SupportsFiltering || column == null) return;
            list.Filter = string.IsNullOrEmpty(filterBox.Text) ? null : string.Format("{0} = '{1}'", column.DataPropertyName, filterBox.Text);
        }
    }

    /// <summary>
    /// A grid column showing the date part of its values.
    /// </summary>
    public class DataGridViewCalendarColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewCalendarColumn()
        {
            DefaultCellStyle.Format = "d";
        }
    }

    /// <summary>
    /// A grid column showing the time part of its values.
    /// </summary>
    public class DataGridViewTimeColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTimeColumn()
        {
            DefaultCellStyle.Format = "t";
        }
    }

    /// <summary>
    /// A data dialog: its content above a footer with OK and Cancel.
    /// </summary>
    public class DataDialog : Form
    {
        public DataDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            Footer = new Footer();
            var ok = new Button { Text = Properties.Resources.ButtonOK, DialogResult = DialogResult.OK, Size = new Size(88, 28), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            var cancel = new Button { Text = Properties.Resources.ButtonCancel, DialogResult = DialogResult.Cancel, Size = new Size(88, 28), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Footer.Controls.Add(ok);
            Footer.Controls.Add(cancel);
            Footer.Resize += (sender, e) =>
            {
                cancel.Location = new Point(Footer.Width - cancel.Width - 8, 8);
                ok.Location = new Point(cancel.Left - ok.Width - 6, 8);
            };
            Controls.Add(Footer);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected Footer Footer { get; private set; }
    }

    /// <summary>
    /// A tab panel that folds down to its tab row when the selected tab is clicked again, and
    /// opens when any tab is clicked.
    /// </summary>
    public class AutohidePanel : TabControl
    {
        private int expandedHeight;

        [Browsable(false)]
        public bool Collapsed { get; private set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var clicked = Enumerable.Range(0, TabCount).FirstOrDefault(i => GetTabRect(i).Contains(e.Location));
            if (clicked == SelectedIndex && GetTabRect(clicked).Contains(e.Location))
            {
                Collapsed = !Collapsed;
                if (Collapsed)
                {
                    expandedHeight = Height;
                    Height = ItemSize.Height + 6;
                }
                else
                {
                    Height = expandedHeight;
                }
            }
            base.OnMouseDown(e);
        }
    }
}
