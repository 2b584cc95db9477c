// Stand-in for the column, item and sub-item classes of GlacialComponents.Controls (GlacialList list
// control, an outside library not served by any registry): only the members the program uses.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    /// <summary>A column: header Text and Width are shown; the other settings are stored.</summary>
    public class GLColumn
    {
        private string _text = "";
        private int _width = 100;
        private ContentAlignment _textAlignment = ContentAlignment.MiddleLeft;

        internal GlacialList Owner { get; set; }

        public string Name { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? ""; Changed(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value < 0 ? 0 : value; Changed(); }
        }

        /// <summary>Alignment of the header text and of the cells' texts (and of an embedded check box).</summary>
        public ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; Changed(); }
        }

        public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }

        public bool CheckBoxes { get; set; }

        public int ImageIndex { get; set; } = -1;

        public bool NumericSort { get; set; }

        private void Changed()
        {
            if (Owner != null)
                Owner.LayoutChanged();
        }
    }

    /// <summary>The list's columns.</summary>
    public class GLColumnCollection : Collection<GLColumn>
    {
        private readonly GlacialList _owner;

        internal GLColumnCollection(GlacialList owner)
        {
            _owner = owner;
        }

        public void AddRange(GLColumn[] columns)
        {
            foreach (GLColumn c in columns)
                Add(c);
        }

        protected override void InsertItem(int index, GLColumn item)
        {
            base.InsertItem(index, item);
            item.Owner = _owner;
            _owner.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (GLColumn c in this)
                c.Owner = null;
            base.ClearItems();
            _owner.LayoutChanged();
        }
    }

    /// <summary>A row of the list: one sub-item per column.</summary>
    public class GLItem
    {
        public GLItem()
        {
            SubItems = new GLSubItemCollection(this);
        }

        public GLSubItemCollection SubItems { get; private set; }

        internal GlacialList Owner { get; set; }
    }

    /// <summary>The cells of a row.</summary>
    public class GLSubItemCollection : Collection<GLSubItem>
    {
        private readonly GLItem _item;

        internal GLSubItemCollection(GLItem item)
        {
            _item = item;
        }

        protected override void InsertItem(int index, GLSubItem subItem)
        {
            base.InsertItem(index, subItem);
            subItem.Item = _item;
            Changed(subItem.Control, null);
        }

        protected override void ClearItems()
        {
            foreach (GLSubItem s in this)
            {
                s.Item = null;
                if (_item.Owner != null)
                    _item.Owner.DetachControl(s.Control);
            }
            base.ClearItems();
            Changed(null, null);
        }

        private void Changed(Control added, Control removed)
        {
            GlacialList list = _item.Owner;
            if (list == null)
                return;
            list.DetachControl(removed);
            list.AttachControl(added);
            list.LayoutChanged();
        }
    }

    /// <summary>A cell: its Text, or an embedded Control shown inside the cell.</summary>
    public class GLSubItem
    {
        private string _text = "";
        private Control _control;

        internal GLItem Item { get; set; }

        /// <summary>Cell text; setting it redraws the row at once.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                GlacialList list = Item == null ? null : Item.Owner;
                if (list != null)
                    list.ItemChanged(Item);
            }
        }

        /// <summary>A control (e.g. a CheckBox) placed in the cell as a real child of the list.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                GlacialList list = Item == null ? null : Item.Owner;
                if (list != null)
                    list.DetachControl(_control);
                _control = value;
                if (list != null)
                {
                    list.AttachControl(_control);
                    list.LayoutChanged();
                }
            }
        }
    }

    /// <summary>The list's rows.</summary>
    public class GLItemCollection : Collection<GLItem>
    {
        private readonly GlacialList _owner;

        internal GLItemCollection(GlacialList owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, GLItem item)
        {
            base.InsertItem(index, item);
            Attach(item);
            _owner.LayoutChanged();
        }

        /// <summary>Removes every row, and the rows' embedded controls from the list.</summary>
        protected override void ClearItems()
        {
            foreach (GLItem item in this)
                Detach(item);
            base.ClearItems();
            _owner.LayoutChanged();
        }

        private void Attach(GLItem item)
        {
            item.Owner = _owner;
            foreach (GLSubItem s in item.SubItems)
                _owner.AttachControl(s.Control);
        }

        private void Detach(GLItem item)
        {
            foreach (GLSubItem s in item.SubItems)
                _owner.DetachControl(s.Control);
            item.Owner = null;
        }
    }
}
