/*
 * Keeps the ordered list of map layers of one folder in step with the shapefiles on disk and the
 * stored settings. The constructor fills the list from the settings file and then from the folder.
 * PridejVrstvu copies a shapefile's parts in and appends its layer, OdeberVrstvu deletes the parts
 * and rewrites the settings, and UlozitNastaveni writes every layer in list order. Layers are
 * matched by Vrstva.Equals, which compares lower-cased names, so a lookup also works with a new
 * Vrstva of the same name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Zobrazeni
{
    /// <summary>
    /// Vrstvy jedne slozky (ShowLayers, WorkLayer, TempLayer). Nastaveni vrstev se uklada do
    /// souboru vrstvy.xml v teze slozce. Shapefile ve slozce bez ulozeneho nastaveni je vrstva
    /// s vychozim nastavenim.
    /// </summary>
    public class SpravaVrstev
    {
        private const string souborNastaveni = "vrstvy.xml";
        /// <summary>
        /// The three shapefile parts that are copied and deleted together; files with other
        /// extensions beside them are left alone.
        /// </summary>
        private static readonly string[] pripony = { ".shp", ".shx", ".dbf" };

        private DirectoryInfo adresar;
        private List<Vrstva> seznamVrstev = new List<Vrstva>();

        public List<Vrstva> SeznamVrstev
        {
            get { return seznamVrstev; }
        }

        public SpravaVrstev(DirectoryInfo adresar)
        {
            this.adresar = adresar;
            NactiNastaveni();
        }

        public Vrstva PridejVrstvu(FileInfo soubor)
        {
            return PridejVrstvu(soubor, false);
        }

        /// <summary>
        /// Zkopiruje shapefile (.shp, .shx, .dbf) do slozky pod nazvem vrstvy a vrati jeho vrstvu.
        /// Vrstvu stejneho nazvu prepise jen pri prepsat, jinak vyhodi vyjimku.
        /// </summary>
        public Vrstva PridejVrstvu(FileInfo soubor, bool prepsat)
        {
            Vrstva vrstva = new Vrstva(soubor);
            // IndexOf compares lower-cased names, so adding Ulice.shp finds an existing layer
            // named ulice.
            int index = seznamVrstev.IndexOf(vrstva);

            if (index != -1 && !prepsat)
                throw new ApplicationException("Vrstva " + vrstva.Nazev + " uz existuje");

            // The target takes the lower-cased layer name, so a source Ulice.shp is stored here as
            // ulice.shp.
            string cil = Path.Combine(adresar.FullName, vrstva.Nazev + ".shp");

            foreach (string pripona in pripony)
            {
                string zdrojSoubor = Path.ChangeExtension(soubor.FullName, pripona);
                string cilSoubor = Path.ChangeExtension(cil, pripona);

                // A file already at the target path is neither deleted nor copied onto itself.
                if (zdrojSoubor == cilSoubor)
                    continue;

                // The old target part goes first because File.Copy without overwrite throws on an
                // existing file; a part missing at the source is then simply absent at the target.
                if (File.Exists(cilSoubor))
                    File.Delete(cilSoubor);

                if (File.Exists(zdrojSoubor))
                    File.Copy(zdrojSoubor, cilSoubor);
            }

            // When overwriting, the existing entry keeps its settings and its position in the
            // list; only its files are replaced.
            if (index != -1)
                return seznamVrstev[index];

            // The settings file is not written here, so until UlozitNastaveni runs, the new layer
            // comes back on the next load only as a folder shapefile with default settings.
            vrstva = new Vrstva(new FileInfo(cil));
            seznamVrstev.Add(vrstva);

            return vrstva;
        }

        /// <summary>
        /// Odebere vrstvu ze seznamu a smaze jeji soubory.
        /// </summary>
        public bool OdeberVrstvu(Vrstva vrstva)
        {
            int index = seznamVrstev.IndexOf(vrstva);

            if (index == -1)
                return false;

            foreach (string pripona in pripony)
            {
                // The files are taken from the list entry, not from the argument, which may be a
                // bare new Vrstva(name) with no file.
                string soubor = Path.ChangeExtension(seznamVrstev[index].Soubor.FullName, pripona);
                if (File.Exists(soubor))
                    File.Delete(soubor);
            }

            seznamVrstev.RemoveAt(index);
            UlozitNastaveni();

            return true;
        }

        /// <summary>
        /// Ulozi barvu, sirku, viditelnost, popisky a popis kazde vrstvy.
        /// </summary>
        public void UlozitNastaveni()
        {
            XElement koren = new XElement("vrstvy");

            foreach (Vrstva vrstva in seznamVrstev)
            {
                // Width and font size are written with the invariant culture, so the
                // XmlConvert-based float casts in NactiNastaveni read them back under any locale;
                // a null column or description is written as an empty string because XAttribute
                // does not take a null value.
                XElement prvek = new XElement("vrstva",
                    new XAttribute("nazev", vrstva.Nazev),
                    new XAttribute("barva", vrstva.Barva.ToArgb()),
                    new XAttribute("sirka", vrstva.StylTvaru.Line.Width.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("zobrazena", vrstva.StylTvaru.Enabled),
                    new XAttribute("popisek", vrstva.PopisekEnabled),
                    new XAttribute("sloupec", vrstva.SloupecVtabulce ?? ""),
                    new XAttribute("popis", vrstva.Popis ?? ""),
                    new XAttribute("pismo", vrstva.StylPopisku.Font.Name),
                    new XAttribute("velikost", vrstva.StylPopisku.Font.Size.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("rez", (int)vrstva.StylPopisku.Font.Style),
                    new XAttribute("barvaPopisku", vrstva.StylPopisku.ForeColor.ToArgb()));

                // pozadi popisku je stetec, uklada se jen jednobarevny
                SolidBrush pozadi = vrstva.StylPopisku.BackColor as SolidBrush;
                // Any other brush is not saved, so after a reload the label keeps its default
                // background.
                if (pozadi != null)
                    prvek.Add(new XAttribute("pozadiPopisku", pozadi.Color.ToArgb()));

                koren.Add(prvek);
            }

            new XDocument(koren).Save(Path.Combine(adresar.FullName, souborNastaveni));
        }

        /// <summary>
        /// Nacte vrstvy s ulozenym nastavenim v ulozenem poradi, pak ostatni shapefily slozky.
        /// </summary>
        private void NactiNastaveni()
        {
            string cesta = Path.Combine(adresar.FullName, souborNastaveni);

            if (File.Exists(cesta))
            {
                // Entries whose .shp is gone are skipped; every attribute except pozadiPopisku
                // must be present, since casting a missing attribute to int, float or bool throws.
                foreach (XElement prvek in XDocument.Load(cesta).Root.Elements("vrstva"))
                {
                    FileInfo soubor = new FileInfo(Path.Combine(adresar.FullName, (string)prvek.Attribute("nazev") + ".shp"));
                    if (!soubor.Exists)
                        continue;

                    Vrstva vrstva = new Vrstva(soubor);
                    vrstva.Barva = Color.FromArgb((int)prvek.Attribute("barva"));
                    vrstva.StylTvaru.Line.Width = (float)prvek.Attribute("sirka");
                    vrstva.StylTvaru.Enabled = (bool)prvek.Attribute("zobrazena");
                    vrstva.PopisekEnabled = (bool)prvek.Attribute("popisek");
                    vrstva.SloupecVtabulce = (string)prvek.Attribute("sloupec");
                    vrstva.Popis = (string)prvek.Attribute("popis");
                    vrstva.StylPopisku.Font = new Font((string)prvek.Attribute("pismo"), (float)prvek.Attribute("velikost"), (FontStyle)(int)prvek.Attribute("rez"));
                    vrstva.StylPopisku.ForeColor = Color.FromArgb((int)prvek.Attribute("barvaPopisku"));
                    if (prvek.Attribute("pozadiPopisku") != null)
                        vrstva.StylPopisku.BackColor = new SolidBrush(Color.FromArgb((int)prvek.Attribute("pozadiPopisku")));

                    seznamVrstev.Add(vrstva);
                }
            }

            // Example: vrstvy.xml lists b then a, and the folder holds a.shp, b.shp and c.shp; the
            // list becomes b, a, c, with c at default settings, because Contains compares by name
            // and skips the layers already loaded.
            foreach (FileInfo soubor in adresar.GetFiles("*.shp").OrderBy(f => f.Name))
            {
                Vrstva vrstva = new Vrstva(soubor);
                if (!seznamVrstev.Contains(vrstva))
                    seznamVrstev.Add(vrstva);
            }
        }
    }
}
