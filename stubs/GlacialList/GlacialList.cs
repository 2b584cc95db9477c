// Stand-in for GlacialComponents.Controls.GlacialList (a list control of an outside library not
// served by any registry): a plainly drawn multi-column list with a header, rows of text cells,
// controls embedded in cells (real child controls placed over their cells), a vertical scroll bar,
// row selection by click and column resizing by dragging a header edge. Only the members the
// program uses; the look settings that the designer code sets and this list does not need are stored.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    public class GlacialList : Control
    {
        private readonly VScrollBar _scroll;
        private int _firstRow;
        private int _selected = -1;
        private int _headerHeight = 22;
        private int _itemHeight = 17;
        private bool _headerVisible = true;
        private bool _showBorder = true;

        // Column being resized by dragging its header edge (-1 when none).
        private int _resizing = -1;
        private int _resizeStartX;
        private int _resizeStartWidth;

        public GlacialList()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Columns = new GLColumnCollection(this);
            Items = new GLItemCollection(this);

            BackColor = SystemColors.Window;
            GridColor = Color.LightGray;
            GridLines = GLGridLines.gridHorizontal;
            GridLineStyle = GLGridLineStyles.gridSolid;
            GridTypes = GLGridTypes.gridOnExists;
            SelectionColor = SystemColors.Highlight;
            SelectedTextColor = SystemColors.HighlightText;
            HotTrackingColor = Color.LightGray;
            AlternateBackground = Color.LightGray;
            SuperFlatHeaderColor = Color.White;
            ControlStyle = GLControlStyles.Normal;
            Selectable = true;
            FullRowSelect = true;
            AllowColumnResize = true;

            _scroll = new VScrollBar();
            _scroll.Visible = false;
            _scroll.ValueChanged += delegate
            {
                _firstRow = _scroll.Value;
                PositionControls();
                Invalidate();
            };
            Controls.Add(_scroll);
        }

        public GLColumnCollection Columns { get; private set; }

        public GLItemCollection Items { get; private set; }

        #region settings the designer code sets

        public bool AllowColumnResize { get; set; }
        /// <summary>
        /// AllowMultiselect is only stored here. This stub keeps a single selected row, unlike
        /// GlacialList, where setting it lets several rows be selected.
        /// </summary>
        public bool AllowMultiselect { get; set; }
        public Color AlternateBackground { get; set; }
        public bool AlternatingColors { get; set; }
        /// <summary>When true a row is at least as high as the font needs (and never lower than ItemHeight).</summary>
        public bool AutoHeight { get; set; }
        public bool BackgroundStretchToFit { get; set; }
        public GLControlStyles ControlStyle { get; set; }
        public bool FullRowSelect { get; set; }
        public Color GridColor { get; set; }
        public GLGridLines GridLines { get; set; }
        public GLGridLineStyles GridLineStyle { get; set; }
        public GLGridTypes GridTypes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public bool HotColumnTracking { get; set; }
        public bool HotItemTracking { get; set; }
        public Color HotTrackingColor { get; set; }
        public bool HoverEvents { get; set; }
        public int HoverTime { get; set; }
        public ImageList ImageList { get; set; }
        public bool ItemWordWrap { get; set; }
        public bool Selectable { get; set; }
        public Color SelectedTextColor { get; set; }
        public Color SelectionColor { get; set; }
        public bool ShowFocusRect { get; set; }
        public SortTypes SortType { get; set; }
        public Color SuperFlatHeaderColor { get; set; }

        public int HeaderHeight
        {
            get { return _headerHeight; }
            set { _headerHeight = Math.Max(0, value); LayoutChanged(); }
        }

        public bool HeaderVisible
        {
            get { return _headerVisible; }
            set { _headerVisible = value; LayoutChanged(); }
        }

        public int ItemHeight
        {
            get { return _itemHeight; }
            set { _itemHeight = Math.Max(1, value); LayoutChanged(); }
        }

        public bool ShowBorder
        {
            get { return _showBorder; }
            set { _showBorder = value; LayoutChanged(); }
        }

        #endregion

        #region geometry

        private int Border
        {
            get { return _showBorder ? 1 : 0; }
        }

        private int RowHeight
        {
            get { return AutoHeight ? Math.Max(_itemHeight, Font.Height + 2) : _itemHeight; }
        }

        private int RowsTop
        {
            get { return Border + (_headerVisible ? _headerHeight : 0); }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, (ClientSize.Height - RowsTop - Border) / RowHeight); }
        }

        /// <summary>Right edge of the area for cells (left of the scroll bar when it shows).</summary>
        private int ContentRight
        {
            get { return ClientSize.Width - Border - (_scroll.Visible ? _scroll.Width : 0); }
        }

        private Rectangle CellBounds(int row, int column)
        {
            int x = Border;
            for (int i = 0; i < column; i++)
                x += Columns[i].Width;
            return new Rectangle(x, RowsTop + (row - _firstRow) * RowHeight, Columns[column].Width, RowHeight);
        }

        #endregion

        #region updates from the collections

        /// <summary>Rows, columns or sizes changed: scroll bar, embedded controls and drawing are updated.</summary>
        internal void LayoutChanged()
        {
            if (_selected >= Items.Count)
                _selected = -1;
            UpdateScrollBar();
            PositionControls();
            Invalidate();
        }

        /// <summary>A cell of the row changed: the row is drawn again at once.</summary>
        internal void ItemChanged(GLItem item)
        {
            int row = Items.IndexOf(item);
            if (row < 0)
                return;
            Invalidate(new Rectangle(0, RowsTop + (row - _firstRow) * RowHeight, ClientSize.Width, RowHeight));
            Update();
        }

        internal void AttachControl(Control c)
        {
            if (c != null && c.Parent != this)
                Controls.Add(c);
        }

        internal void DetachControl(Control c)
        {
            if (c == null || c.Parent != this)
                return;
            // Keep the keyboard focus in the window when the focused cell control goes.
            if (c.ContainsFocus)
                Focus();
            Controls.Remove(c);
        }

        private void UpdateScrollBar()
        {
            int visible = VisibleRowCount;
            bool needed = Items.Count > visible;
            _scroll.Bounds = new Rectangle(ClientSize.Width - Border - SystemInformation.VerticalScrollBarWidth, RowsTop,
                                           SystemInformation.VerticalScrollBarWidth, Math.Max(1, ClientSize.Height - RowsTop - Border));
            int maxFirst = Math.Max(0, Items.Count - visible);
            if (_firstRow > maxFirst)
                _firstRow = maxFirst;
            if (needed)
            {
                _scroll.Minimum = 0;
                _scroll.LargeChange = visible;
                _scroll.SmallChange = 1;
                _scroll.Maximum = Items.Count - 1;
                _scroll.Value = _firstRow;
            }
            _scroll.Visible = needed;
        }

        /// <summary>Places every embedded control over its cell, or hides it when its cell is not shown.</summary>
        private void PositionControls()
        {
            int visible = VisibleRowCount;
            int right = ContentRight;
            for (int r = 0; r < Items.Count; r++)
            {
                GLSubItemCollection cells = Items[r].SubItems;
                for (int c = 0; c < cells.Count; c++)
                {
                    Control control = cells[c].Control;
                    if (control == null)
                        continue;
                    bool shown = c < Columns.Count && r >= _firstRow && r < _firstRow + visible;
                    if (shown)
                    {
                        Rectangle cell = CellBounds(r, c);
                        Rectangle inner = new Rectangle(cell.X + 1, cell.Y + 1, Math.Min(cell.Right, right) - cell.X - 2, cell.Height - 2);
                        shown = inner.Width > 0 && inner.Height > 0;
                        if (shown)
                        {
                            CheckBox box = control as CheckBox;
                            if (box != null && string.IsNullOrEmpty(box.Text))
                                box.CheckAlign = Columns[c].TextAlignment;
                            control.Bounds = inner;
                        }
                    }
                    control.Visible = shown;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChanged();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutChanged();
        }

        #endregion

        #region drawing

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int right = ContentRight;
            int rowHeight = RowHeight;
            int visible = VisibleRowCount;

            using (Pen grid = new Pen(GridColor))
            using (SolidBrush text = new SolidBrush(ForeColor))
            using (SolidBrush selectedText = new SolidBrush(SelectedTextColor))
            using (SolidBrush selection = new SolidBrush(SelectionColor))
            using (SolidBrush alternate = new SolidBrush(AlternateBackground))
            {
                if (GridLineStyle == GLGridLineStyles.gridDashed)
                    grid.DashStyle = DashStyle.Dash;
                g.SetClip(new Rectangle(Border, RowsTop, Math.Max(0, right - Border), Math.Max(0, ClientSize.Height - RowsTop - Border)));

                int lastRow = Math.Min(Items.Count, _firstRow + visible + 1);
                for (int r = _firstRow; r < lastRow; r++)
                {
                    int y = RowsTop + (r - _firstRow) * rowHeight;
                    Rectangle rowRect = new Rectangle(Border, y, right - Border, rowHeight);
                    if (AlternatingColors && r % 2 == 1)
                        g.FillRectangle(alternate, rowRect);
                    bool selected = r == _selected;
                    if (selected)
                    {
                        Rectangle sel = rowRect;
                        if (!FullRowSelect && Columns.Count > 0)
                            sel.Width = Columns[0].Width;
                        g.FillRectangle(selection, sel);
                    }

                    GLSubItemCollection cells = Items[r].SubItems;
                    for (int c = 0; c < Columns.Count && c < cells.Count; c++)
                    {
                        if (cells[c].Control != null || string.IsNullOrEmpty(cells[c].Text))
                            continue;
                        Rectangle cell = CellBounds(r, c);
                        cell.Inflate(-2, 0);
                        bool inSelection = selected && (FullRowSelect || c == 0);
                        using (StringFormat format = Format(Columns[c].TextAlignment, ItemWordWrap))
                            g.DrawString(cells[c].Text, Font, inSelection ? selectedText : text, cell, format);
                    }
                }

                if (GridLineStyle != GLGridLineStyles.gridNone && GridLines != GLGridLines.gridNone)
                {
                    int rows = lastRow - _firstRow;
                    int bottom = RowsTop + rows * rowHeight;
                    if (GridLines == GLGridLines.gridHorizontal || GridLines == GLGridLines.gridBoth)
                        for (int i = 1; i <= rows; i++)
                            g.DrawLine(grid, Border, RowsTop + i * rowHeight - 1, right, RowsTop + i * rowHeight - 1);
                    if (GridLines == GLGridLines.gridVertical || GridLines == GLGridLines.gridBoth)
                    {
                        int x = Border;
                        foreach (GLColumn column in Columns)
                        {
                            x += column.Width;
                            g.DrawLine(grid, x - 1, RowsTop, x - 1, bottom);
                        }
                    }
                }
                g.ResetClip();

                if (_headerVisible)
                    DrawHeader(g, right);
            }

            if (_showBorder)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }

        private void DrawHeader(Graphics g, int right)
        {
            Rectangle header = new Rectangle(Border, Border, ClientSize.Width - 2 * Border, _headerHeight);
            Color back = ControlStyle == GLControlStyles.SuperFlat ? SuperFlatHeaderColor : SystemColors.Control;
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, header);
            g.SetClip(header);
            int x = Border;
            using (SolidBrush text = new SolidBrush(ForeColor))
            {
                foreach (GLColumn column in Columns)
                {
                    Rectangle cell = new Rectangle(x, Border, column.Width, _headerHeight);
                    if (ControlStyle == GLControlStyles.SuperFlat)
                        ControlPaint.DrawBorder(g, cell, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    else
                        ControlPaint.DrawBorder3D(g, cell, Border3DStyle.RaisedInner);
                    Rectangle inner = cell;
                    inner.Inflate(-3, 0);
                    using (StringFormat format = Format(column.TextAlignment, HeaderWordWrap))
                        g.DrawString(column.Text, Font, text, inner, format);
                    x += column.Width;
                }
            }
            g.ResetClip();
        }

        private static StringFormat Format(ContentAlignment alignment, bool wrap)
        {
            StringFormat f = new StringFormat();
            f.Trimming = StringTrimming.EllipsisCharacter;
            if (!wrap)
                f.FormatFlags |= StringFormatFlags.NoWrap;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    f.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    f.Alignment = StringAlignment.Far;
                    break;
                default:
                    f.Alignment = StringAlignment.Near;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    f.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    f.LineAlignment = StringAlignment.Far;
                    break;
                default:
                    f.LineAlignment = StringAlignment.Center;
                    break;
            }
            return f;
        }

        #endregion

        #region mouse

        /// <summary>Index of the column whose right header edge is near x, or -1.</summary>
        private int ColumnEdgeAt(int x, int y)
        {
            if (!_headerVisible || y < Border || y >= Border + _headerHeight)
                return -1;
            int edge = Border;
            for (int i = 0; i < Columns.Count; i++)
            {
                edge += Columns[i].Width;
                if (Math.Abs(x - edge) <= 3)
                    return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
                return;
            int edge = AllowColumnResize ? ColumnEdgeAt(e.X, e.Y) : -1;
            if (edge >= 0)
            {
                _resizing = edge;
                _resizeStartX = e.X;
                _resizeStartWidth = Columns[edge].Width;
                return;
            }
            if (Selectable && e.Y >= RowsTop && e.X < ContentRight)
            {
                int row = _firstRow + (e.Y - RowsTop) / RowHeight;
                if (row < Items.Count && row != _selected)
                {
                    _selected = row;
                    Invalidate();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_resizing >= 0)
                Columns[_resizing].Width = Math.Max(8, _resizeStartWidth + e.X - _resizeStartX);
            else
                Cursor = AllowColumnResize && ColumnEdgeAt(e.X, e.Y) >= 0 ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _resizing = -1;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!_scroll.Visible)
                return;
            int max = Math.Max(0, Items.Count - VisibleRowCount);
            int value = Math.Max(0, Math.Min(max, _firstRow - Math.Sign(e.Delta) * 3));
            _scroll.Value = value;
        }

        #endregion
    }
}
