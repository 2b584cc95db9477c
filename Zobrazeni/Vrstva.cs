using System.Drawing;
using System.IO;

using SharpMap.Styles;

namespace Zobrazeni
{
    /// <summary>
    /// Jedna vrstva mapy ulozena v shapefilu. Vrstvy se hledaji podle nazvu (IndexOf, Contains
    /// s new Vrstva(nazev)); nazev je vzdy malymi pismeny, protoze volajici pridavaji vrstvu pod
    /// jednim zapisem a odebiraji ji pod zapisem malymi pismeny.
    /// </summary>
    public class Vrstva
    {
        private string nazev;
        private FileInfo soubor;
        private VectorStyle stylTvaru = new VectorStyle();
        private LabelStyle stylPopisku = new LabelStyle();
        private bool popisekEnabled = false;
        private string sloupecVtabulce = "";
        private string popis = "";

        public Vrstva(string nazev)
        {
            this.nazev = nazev.ToLower();
        }

        public Vrstva(FileInfo soubor)
            : this(Path.GetFileNameWithoutExtension(soubor.Name))
        {
            this.soubor = soubor;
        }

        public string Nazev
        {
            get { return nazev; }
        }

        public FileInfo Soubor
        {
            get { return soubor; }
        }

        /// <summary>
        /// Barva vrstvy je barva pera, kterym se vrstva kresli.
        /// </summary>
        public Color Barva
        {
            get { return stylTvaru.Line.Color; }
            set { stylTvaru.Line.Color = value; }
        }

        public VectorStyle StylTvaru
        {
            get { return stylTvaru; }
        }

        public LabelStyle StylPopisku
        {
            get { return stylPopisku; }
        }

        public bool PopisekEnabled
        {
            get { return popisekEnabled; }
            set { popisekEnabled = value; }
        }

        // sloupec atributove tabulky, ze ktereho se berou popisky
        public string SloupecVtabulce
        {
            get { return sloupecVtabulce; }
            set { sloupecVtabulce = value; }
        }

        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }

        public override bool Equals(object obj)
        {
            Vrstva vrstva = obj as Vrstva;
            return vrstva != null && vrstva.nazev == nazev;
        }

        public override int GetHashCode()
        {
            return nazev.GetHashCode();
        }
    }
}
