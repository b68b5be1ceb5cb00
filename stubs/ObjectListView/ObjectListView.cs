// Stand-in for the ObjectListView library (namespace BrightIdeasSoftware): a ListView that shows one
// row per model object, with a cell per column read from the model's AspectName property, FormatRow
// for each row it builds, disabled rows, and button columns that raise ButtonClick. Only the members
// LanraTec Desktop uses are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BrightIdeasSoftware
{
    public class ObjectListView : ListView, ISupportInitialize
    {
        readonly HashSet<object> _disabled = new HashSet<object>();

        public ObjectListView()
        {
            // Owner drawing only to show the cells of button columns as buttons; every other part
            // is drawn by the ListView itself.
            OwnerDraw = true;
        }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

        public bool CellEditUseWholeCell { get; set; }

        /// <summary>Kept for the designer; rows take the height of the font and the image list.</summary>
        public int RowHeight { get; set; } = -1;

        /// <summary>A click on a cell of an IsButton column of an enabled row.</summary>
        public event EventHandler<CellClickEventArgs> ButtonClick;

        /// <summary>Raised for each row that SetObjects or RefreshObject builds.</summary>
        public event EventHandler<FormatRowEventArgs> FormatRow;

        public void SetObjects(IEnumerable objects)
        {
            BeginUpdate();
            Items.Clear();
            _disabled.Clear();
            if (objects != null)
            {
                foreach (var model in objects)
                {
                    Items.Add(new OLVListItem(model));
                }
                foreach (OLVListItem item in Items)
                {
                    Fill(item);
                }
            }
            EndUpdate();
        }

        /// <summary>Greys the model's row, and its buttons no longer raise ButtonClick.</summary>
        public void DisableObject(object model)
        {
            _disabled.Add(model);
            var item = ModelToItem(model);
            if (item != null)
            {
                item.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>Rebuilds the model's row from its current values and formats it again.</summary>
        public void RefreshObject(object model)
        {
            var item = ModelToItem(model);
            if (item != null)
            {
                Fill(item);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || e.X < 0 || e.Y < 0)
            {
                return;
            }
            var hit = HitTest(e.Location);
            if (!(hit.Item is OLVListItem item) || hit.SubItem == null || _disabled.Contains(item.RowObject))
            {
                return;
            }
            // Sub-item n belongs to column n, whatever order the columns are displayed in.
            var column = item.SubItems.IndexOf(hit.SubItem);
            if (column >= 0 && column < Columns.Count && Columns[column] is OLVColumn olvColumn && olvColumn.IsButton)
            {
                ButtonClick?.Invoke(this, new CellClickEventArgs(item.RowObject, column, item));
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In Details view the cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (!(e.Header is OLVColumn column) || !column.IsButton)
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
                return;
            }
            e.DrawBackground();
            var size = column.ButtonSizing == OLVColumn.ButtonSizingMode.FixedBounds ? column.ButtonSize : e.Bounds.Size;
            var bounds = new Rectangle(e.Bounds.X + (e.Bounds.Width - size.Width) / 2,
                e.Bounds.Y + (e.Bounds.Height - size.Height) / 2, size.Width, size.Height);
            bounds.Intersect(e.Bounds);
            var disabled = e.Item is OLVListItem item && _disabled.Contains(item.RowObject);
            ButtonRenderer.DrawButton(e.Graphics, bounds, disabled ? PushButtonState.Disabled : PushButtonState.Normal);
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, bounds, disabled ? SystemColors.GrayText : SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            base.OnDrawSubItem(e);
        }

        OLVListItem ModelToItem(object model)
        {
            foreach (OLVListItem item in Items)
            {
                if (Equals(item.RowObject, model))
                {
                    return item;
                }
            }
            return null;
        }

        void Fill(OLVListItem item)
        {
            for (var i = 0; i < Columns.Count; i++)
            {
                var text = Columns[i] is OLVColumn column ? column.GetText(item.RowObject) : string.Empty;
                if (i == 0)
                {
                    item.Text = text;
                }
                else if (i < item.SubItems.Count)
                {
                    item.SubItems[i].Text = text;
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
            FormatRow?.Invoke(this, new FormatRowEventArgs(item));
            if (_disabled.Contains(item.RowObject))
            {
                item.ForeColor = SystemColors.GrayText;
            }
        }
    }

    public class OLVColumn : ColumnHeader
    {
        public enum ButtonSizingMode
        {
            TextBounds,
            FixedBounds,
            CellBounds
        }

        /// <summary>The name of the model property this column shows.</summary>
        public string AspectName { get; set; }

        /// <summary>A string.Format pattern for the value, such as "{0:d}".</summary>
        public string AspectToStringFormat { get; set; }

        public ButtonSizingMode ButtonSizing { get; set; }

        public Size ButtonSize { get; set; } = new Size(80, 26);

        public bool IsButton { get; set; }

        public HorizontalAlignment HeaderTextAlign { get; set; }

        public string ToolTipText { get; set; }

        internal string GetText(object model)
        {
            var value = string.IsNullOrEmpty(AspectName) || model == null
                ? null
                : model.GetType().GetProperty(AspectName)?.GetValue(model, null);
            if (value == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(AspectToStringFormat) ? value.ToString() : string.Format(AspectToStringFormat, value);
        }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        /// <summary>The model object this row shows.</summary>
        public object RowObject { get; set; }
    }

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(object model, int columnIndex, OLVListItem item)
        {
            Model = model;
            ColumnIndex = columnIndex;
            Item = item;
        }

        public object Model { get; }

        /// <summary>The clicked column's index in the list's Columns.</summary>
        public int ColumnIndex { get; }

        public OLVListItem Item { get; }
    }

    public class FormatRowEventArgs : EventArgs
    {
        public FormatRowEventArgs(OLVListItem item)
        {
            Item = item;
        }

        public object Model => Item.RowObject;

        public OLVListItem Item { get; }
    }
}
