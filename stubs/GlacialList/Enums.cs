// Stand-in for the enums of GlacialComponents.Controls (GlacialList list control, an outside library
// not served by any registry). Only the enums the program's designer code names, and only the values
// that the designer code or this list's own code names.
namespace GlacialComponents.Controls
{
    /// <summary>Which control a column puts into a cell when it is activated (this stand-in only stores it).</summary>
    public enum GLActivatedEmbeddedTypes
    {
        None
    }

    /// <summary>Look of the list (this stand-in draws one plain look).</summary>
    public enum GLControlStyles
    {
        Normal,
        XP,
        SuperFlat
    }

    /// <summary>Which grid lines are drawn.</summary>
    public enum GLGridLines
    {
        gridNone,
        gridHorizontal,
        gridVertical,
        gridBoth
    }

    /// <summary>How grid lines are drawn.</summary>
    public enum GLGridLineStyles
    {
        gridNone,
        gridSolid,
        gridDashed
    }

    /// <summary>Where grid lines are drawn: only under existing rows.</summary>
    public enum GLGridTypes
    {
        gridOnExists
    }

    /// <summary>Sorting method (this stand-in does not sort; it only stores the setting).</summary>
    public enum SortTypes
    {
        InsertionSort
    }
}
