// Stand-in for SharpMap.Styles of the SharpMap map renderer (outside library not served by any
// registry). Only what this program uses: the line/point style of a vector layer and the text
// style of a label layer.
using System.Drawing;

namespace SharpMap.Styles
{
    /// <summary>How a vector layer draws: lines with Line, points as filled marks in Line's colour.</summary>
    public class VectorStyle
    {
        public VectorStyle()
        {
            Line = new Pen(Color.Black, 1);
            Enabled = true;
            PointSize = 8;
        }

        /// <summary>Pen for lines (its Color and Width are set by the program); also the point colour.</summary>
        public Pen Line { get; set; }

        /// <summary>When false the layer using this style draws nothing.</summary>
        public bool Enabled { get; set; }

        /// <summary>Diameter in pixels of the mark drawn for a point.</summary>
        public float PointSize { get; set; }
    }

    /// <summary>How a label layer draws its texts.</summary>
    public class LabelStyle
    {
        /// <summary>Which side of the text box sits on the anchor point, horizontally.</summary>
        public enum HorizontalAlignmentEnum
        {
            /// <summary>The text is centred on the anchor.</summary>
            Center
        }

        /// <summary>Which side of the text box sits on the anchor point, vertically.</summary>
        public enum VerticalAlignmentEnum
        {
            /// <summary>The bottom of the text is at the anchor (the text stands above it).</summary>
            Bottom
        }

        /// <summary>
        /// One default font for all label styles: under Mono a font left to the finalizer thread
        /// is freed by libgdiplus while the window thread makes new ones, which corrupts its heap.
        /// </summary>
        private static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8);

        public LabelStyle()
        {
            Font = DefaultFont;
            ForeColor = Color.Black;
            BackColor = null;
            Offset = new PointF(0, 0);
            CollisionDetection = false;
            HorizontalAlignment = HorizontalAlignmentEnum.Center;
            VerticalAlignment = VerticalAlignmentEnum.Bottom;
        }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>Brush filled behind the text; null for none.</summary>
        public Brush BackColor { get; set; }

        /// <summary>Shift of the text in pixels (x right, y down) from the anchor.</summary>
        public PointF Offset { get; set; }

        /// <summary>Kept for the program; this stand-in draws every label (no overlap avoidance).</summary>
        public bool CollisionDetection { get; set; }

        public HorizontalAlignmentEnum HorizontalAlignment { get; set; }

        public VerticalAlignmentEnum VerticalAlignment { get; set; }
    }
}
