/*
 * Tests drive the main window HlavniOkno through Prostredi, reaching private fields, controls and
 * event handlers by name, and also test the graph and sorted-list classes directly. Window tests
 * check what the map shows: map layers, rendered pixels compared against a fresh rendering, counts
 * of pixels of a given colour, or files left in program folders. Modal dialogs are driven by a
 * Robot built from chained Okno steps, each keyed by a window type or title. A button that opens a
 * further modal window is pressed through KlikPozdeji, so the current step can return and the next
 * step can handle the new window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DiplomovaPrace;
using SharpMap.Layers;
using VypocetniGraf;
using Xunit;
using Zobrazeni;
using BodMapy = SharpMap.Geometries.Point;

namespace formulare.Tests
{
    /// <summary>
    /// xUnit does not run tests from the same named collection in parallel, so these tests never
    /// drive the program's windows and folders at the same time.
    /// </summary>
    [Collection("Program")]
    public class MapaTesty
    {
        [Fact]
        public void Start_OknoUkazeMapuUlicASouradniceWgs84()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PictureBox mapa = Prostredi.Pole<PictureBox>(okno, "pbMap");

                Assert.NotNull(mapa.Image);
                Vykresleni vykresleni = Prostredi.Pole<Vykresleni>(okno, "vykresleni");
                // ulice a jejich popisky
                Assert.Contains(vykresleni.Mapa.Layers, v => v.LayerName == "ulice");
                Assert.Contains(vykresleni.Mapa.Layers, v => v.LayerName == "ulicepopisek");

                // The handler is called directly with a mouse position at the centre of the
                // picture; the status label it updates is read back below.
                Prostredi.Vyvolej(okno, "pbMap_MouseMove", mapa, new MouseEventArgs(MouseButtons.None, 0, mapa.Width / 2, mapa.Height / 2, 0));

                string text = Prostredi.Pole<ToolStripStatusLabel>(okno, "tSSLsouradnice").Text;
                // Both assertions together require the view's centre to lie near latitude 50° N
                // and longitude 14° E, written in degrees.
                Assert.StartsWith("50°", text);
                Assert.Contains("N  14°", text);
            }
        }

        [Fact]
        public void Navigace_LupaKlikem_Koleckem_PosunTazenim()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PictureBox mapa = Prostredi.Pole<PictureBox>(okno, "pbMap");
                SharpMap.Map stav = Prostredi.Pole<Vykresleni>(okno, "vykresleni").Mapa;
                // uzivatel klika do toho, co vidi: obraz musi byt uz od startu obrazem mapy
                ObrazJeMapou(okno);

                // Zoom is the view width in world units. Each zoom-in click halves it, and each
                // zoom-out click or wheel step back doubles it again, so sirka is the reference
                // value for every zoom assertion below.
                double sirka = stav.Zoom;
                // The button only selects a mode; the following click into the map centres the
                // view on the clicked world point and applies the zoom.
                Prostredi.Klik(okno, "btnPriblizit_Click");
                Prostredi.KlikDoMapy(okno, -742500, -1043000);
                StredJe(stav, -742500, -1043000);
                Assert.Equal(sirka / 2, stav.Zoom, 6);
                ObrazJeMapou(okno);

                Prostredi.Klik(okno, "btnOddalit_Click");
                Prostredi.KlikDoMapy(okno, -743000, -1042600);
                StredJe(stav, -743000, -1042600);
                Assert.Equal(sirka, stav.Zoom, 6);

                // kolecko mysi: Mono predava oknu souradnice v mape, nad kterou mys stoji
                PointF bod = stav.WorldToImage(new BodMapy(-743500, -1043000));
                // A delta of 120 is one wheel notch forward: it zooms in and recentres on the
                // point under the mouse, which is why the centre is checked at -743500, -1043000.
                Prostredi.Vyvolej(okno, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, (int)Math.Round(bod.X), (int)Math.Round(bod.Y), 120));
                StredJe(stav, -743500, -1043000);
                Assert.Equal(sirka / 2, stav.Zoom, 6);
                // A notch back (-120) at the picture centre restores the original width without
                // moving the centre.
                Prostredi.Vyvolej(okno, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, mapa.Width / 2, mapa.Height / 2, -120));
                Assert.Equal(sirka, stav.Zoom, 6);
                ObrazJeMapou(okno);

                // tazeni: misto pod mysi jde s mysi
                Prostredi.Klik(okno, "btnPosun_Click");
                // The world point under pixel (200, 300) is remembered before the drag starts.
                BodMapy chyceny = stav.ImageToWorld(new PointF(200, 300));
                Prostredi.Vyvolej(okno, "pbMap_MouseDown", mapa, new MouseEventArgs(MouseButtons.Left, 1, 200, 300, 0));
                Prostredi.Vyvolej(okno, "pbMap_MouseMove", mapa, new MouseEventArgs(MouseButtons.Left, 0, 250, 320, 0));
                Prostredi.Vyvolej(okno, "pbMap_MouseMove", mapa, new MouseEventArgs(MouseButtons.Left, 0, 300, 340, 0));
                Prostredi.Vyvolej(okno, "pbMap_MouseUp", mapa, new MouseEventArgs(MouseButtons.Left, 1, 300, 340, 0));
                PointF pusteny = stav.WorldToImage(chyceny);
                // The drag moves the mouse by (+100, +40) in two steps, so the grabbed world point
                // must end up under (300, 340); precision 0 compares the values after rounding to
                // whole pixels.
                Assert.Equal(300, pusteny.X, 0);
                Assert.Equal(340, pusteny.Y, 0);
                Assert.Equal(sirka, stav.Zoom, 6);
                ObrazJeMapou(okno);
            }
        }

        [Fact]
        public void Popisky_ZaskrtavatkoANabidkaSkryjiAUkazouPopiskyMist()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // Two places with labels are added, so their coloured label backgrounds appear on
                // the map from the start.
                Prostredi.PridejMisto(okno, -742500, -1042800, "Polni", 1);
                Prostredi.PridejMisto(okno, -743000, -1042800, "Kratka", 2);
                PictureBox mapa = Prostredi.Pole<PictureBox>(okno, "pbMap");
                CheckBox popisky = Prostredi.Prvek<CheckBox>(okno, "cbPopisky");
                // More than 100 matching pixels means labels are drawn; 0 means none at all.
                Assert.True(PocetBarevnych(mapa.Image, JePopisekMista) > 100);

                // Setting Checked in code raises CheckedChanged just as a user click does, so the
                // image must already be redrawn when the next line reads it.
                popisky.Checked = false;
                Assert.Equal(0, PocetBarevnych(mapa.Image, JePopisekMista));
                popisky.Checked = true;
                Assert.True(PocetBarevnych(mapa.Image, JePopisekMista) > 100);

                // The menu item hides only the place labels; the street label layer must stay
                // enabled.
                Prostredi.Klik(okno, "TSMIzrusitPopisky_Click");
                Assert.Equal(0, PocetBarevnych(mapa.Image, JePopisekMista));
                // popisky ulic zustavaji
                Assert.True(Prostredi.Pole<Vykresleni>(okno, "vykresleni").Mapa.Layers.Single(v => v.LayerName == "ulicepopisek").Enabled);
                Prostredi.Klik(okno, "TSMIzobrazitPopisky_Click");
                Assert.True(PocetBarevnych(mapa.Image, JePopisekMista) > 100);
            }
        }

        [Fact]
        public void SpravaMap_PridaniBarvaSirkaDoDalsihoStartu_Odebrani()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                // The copy is named "Okraj", but the dialog row and the reloaded layer are
                // expected under the name "okraj".
                string soubor = KopieUlic("Okraj");
                HlavniOkno okno = prostredi.Otevri();
                string[] radek = null;
                int zbyva = -1;
                // Steps run in window order: the management dialog adds a layer through the Open
                // dialog, then sets colour and width on the background layer and on the work
                // layer, each through a Color dialog, and finally reads the row and closes.
                using (new Robot()
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btPridatShow"))
                    .Okno("Open", d => Otevri(d, soubor))
                    .Okno<SpravaMap>(d =>
                    {
                        // Item 0 of lwLayers is the newly added background layer; lwLayersWork
                        // further on holds the street work layer.
                        Prostredi.Prvek<ListView>(d, "lwLayers").Items[0].Selected = true;
                        KlikPozdeji(d, "btBarva");
                    })
                    .Okno("Color", d => VyberBarvu(d, Color.Red))
                    .Okno<SpravaMap>(d =>
                    {
                        // The width is set before btUpravit, which applies it together with the
                        // colour chosen in the Color dialog to the selected layer.
                        Prostredi.Prvek<NumericUpDown>(d, "nudSirka").Value = 6;
                        Prostredi.Prvek<Button>(d, "btUpravit").PerformClick();
                        Prostredi.Prvek<ListView>(d, "lwLayersWork").Items[0].Selected = true;
                        KlikPozdeji(d, "btBarva");
                    })
                    .Okno("Color", d => VyberBarvu(d, Color.Blue))
                    .Okno<SpravaMap>(d =>
                    {
                        Prostredi.Prvek<NumericUpDown>(d, "nudSirka").Value = 2;
                        Prostredi.Prvek<Button>(d, "btUpravit").PerformClick();
                        // The first three cells of the row are the name, the colour name and the
                        // line width.
                        radek = Prostredi.Prvek<ListView>(d, "lwLayers").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).Take(3).ToArray();
                        Prostredi.Prvek<Button>(d, "btKonec").PerformClick();
                    }))
                {
                    // The menu handler opens the dialog modally and returns only after btKonec
                    // closes it, so radek is filled by the time the assertions run.
                    Prostredi.Klik(okno, "správaMapToolStripMenuItem_Click");
                }
                Assert.Equal(new[] { "okraj", "Red", "6" }, radek);
                Image obraz = Prostredi.Pole<PictureBox>(okno, "pbMap").Image;
                // Red and blue pixels must both be present: the new colours of both layers are
                // drawn at once.
                Assert.True(PocetBarevnych(obraz, JeCervena) > 100);
                Assert.True(PocetBarevnych(obraz, JeModra) > 100);

                // dalsi start
                okno.Close();
                okno = prostredi.Otevri();
                Vykresleni vykresleni = Prostredi.Pole<Vykresleni>(okno, "vykresleni");
                Vrstva okraj = vykresleni.ShowLayer.SeznamVrstev.Single();
                Assert.Equal("okraj", okraj.Nazev);
                // Colours are compared through ToArgb because Color equality also compares whether
                // a colour is named, and Color.Red is named.
                Assert.Equal(Color.Red.ToArgb(), okraj.Barva.ToArgb());
                Assert.Equal(6, okraj.StylTvaru.Line.Width);
                Vrstva ulice = vykresleni.WorkLayer.SeznamVrstev.Single();
                Assert.Equal(Color.Blue.ToArgb(), ulice.Barva.ToArgb());
                Assert.Equal(2, ulice.StylTvaru.Line.Width);
                // The map layer must draw with the very style object of the Vrstva, not with a
                // copy, so a later change to StylTvaru changes the drawing.
                Assert.Same(okraj.StylTvaru, ((VectorLayer)vykresleni.Mapa.Layers[0]).Style);

                // Removing the only background layer must empty the list, remove the map layer,
                // delete its files and remove its red lines from the image.
                using (new Robot().Okno<SpravaMap>(d =>
                {
                    Prostredi.Prvek<ListView>(d, "lwLayers").Items[0].Selected = true;
                    Prostredi.Prvek<Button>(d, "btOdebratShow").PerformClick();
                    zbyva = Prostredi.Prvek<ListView>(d, "lwLayers").Items.Count;
                    Prostredi.Prvek<Button>(d, "btKonec").PerformClick();
                }))
                {
                    Prostredi.Klik(okno, "správaMapToolStripMenuItem_Click");
                }
                Assert.Equal(0, zbyva);
                Assert.Empty(vykresleni.ShowLayer.SeznamVrstev);
                Assert.DoesNotContain(vykresleni.Mapa.Layers, v => v.LayerName == "okraj");
                Assert.Empty(Directory.GetFiles(Prostredi.Cesta("ShowLayers"), "okraj.*"));
                Assert.Equal(0, PocetBarevnych(Prostredi.Pole<PictureBox>(okno, "pbMap").Image, JeCervena));
            }
        }

        [Fact]
        public void SpravaMap_PracovniVrstvuAniVrstvuStejnehoJmenaPodruheDoPozadiNeprida()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                string hranice = KopieUlic("hranice");
                HlavniOkno okno = prostredi.Otevri();
                Vykresleni vykresleni = Prostredi.Pole<Vykresleni>(okno, "vykresleni");
                // The layer count before the dialog opens is the baseline for both attempts.
                int vrstevMapy = vykresleni.PocetVrstev;
                Robot robot = new Robot()
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btPridatShow"))
                    .Okno("Open", d => Otevri(d, Prostredi.Cesta("WorkLayer", "ulice.shp")))
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btKonec"));
                using (robot)
                {
                    Prostredi.Klik(okno, "správaMapToolStripMenuItem_Click");
                }
                // Hlaseni holds the message texts shown while the robot ran: the work layer's own
                // file is refused with exactly one message, and nothing is added.
                Assert.Equal(new[] { "Nemuze byt pridana vrstva ktera je nastavena jako pracovni" }, robot.Hlaseni);
                Assert.Empty(vykresleni.ShowLayer.SeznamVrstev);
                Assert.Equal(vrstevMapy, vykresleni.PocetVrstev);

                // The same file is added twice: the first add succeeds and the second is refused,
                // so the map ends with exactly one more layer.
                robot = new Robot()
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btPridatShow"))
                    .Okno("Open", d => Otevri(d, hranice))
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btPridatShow"))
                    .Okno("Open", d => Otevri(d, hranice))
                    .Okno<SpravaMap>(d => KlikPozdeji(d, "btKonec"));
                using (robot)
                {
                    Prostredi.Klik(okno, "správaMapToolStripMenuItem_Click");
                }
                Assert.Equal(new[] { "Vrstva hranice uz existuje" }, robot.Hlaseni);
                Assert.Single(vykresleni.ShowLayer.SeznamVrstev);
                Assert.Equal(vrstevMapy + 1, vykresleni.PocetVrstev);
            }
        }

        [Fact]
        public void UlicniVzdalenost_JeDelkaNejkratsiCestyPoUlicich()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // Dlouha a Polni, 200 m nad Hlavni: vzdusnou carou 1000 m, po ulicich 200 + 1000 + 200
                Prostredi.PridejMisto(okno, -743500, -1042800, "Dlouha", 1);
                Prostredi.PridejMisto(okno, -742500, -1042800, "Polni", 2);
                ISpravaSbernychMist mista = Prostredi.Pole<ISpravaSbernychMist>(okno, "spravaSbernychMist");

                // The matrix holds the shortest-path length along the streets between each pair of
                // places.
                double[,] matice = Prostredi.Pole<IZobrazeni>(okno, "vykresleni").DejDistancniMaticiBodu(mista);

                var a = mista.SeznamSbernychMist[0].Souradnice;
                var b = mista.SeznamSbernychMist[1].Souradnice;
                // The straight-line distance between the two places is about 1000 m, while the
                // street path below is about 1400 m.
                Assert.InRange(Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)), 995, 1005);
                Assert.InRange(matice[0, 1], 1395, 1405);
                // The matrix must be symmetric.
                Assert.Equal(matice[0, 1], matice[1, 0]);
            }
        }

        [Fact]
        public void NejkratsiCesta_PresHranuNuloveDelkySeNevraci()
        {
            // 0 -1- 1 -0- 2 -1- 3; vrchol 1 ma hranu k 2 pred hranou k 0
            Graf graf = new Graf();
            for (int i = 0; i < 4; i++)
                graf.VlozVrchol(new DerVrchol());
            // This edge is inserted first so that vertex 1 lists its edge to 2 before its edge
            // back to 0.
            graf.VlozHranu(new DerHrana(1, 2, 0));
            graf.VlozHranu(new DerHrana(0, 1, 1));
            graf.VlozHranu(new DerHrana(2, 3, 1));

            List<int> cesta = new List<int>();
            double delka = 0;
            // HledejCestu fills cesta from the target back to the start and sums the edge lengths
            // into delka: 1 + 0 + 1 = 2.
            graf.HledejCestu(0, 3, new List<DerVrchol>(), new List<DerHrana>(), cesta, ref delka);
            Assert.Equal(new[] { 3, 2, 1, 0 }, cesta);
            Assert.Equal(2, delka);
        }

        [Fact]
        public void SetridenySeznam_OdebiraPrvekSeStejnymKlicemAHledaOdIndexu()
        {
            // velka a mala pismena maji stejny klic: a a A se radi za sebou v poradi vlozeni
            SortedArrayList seznam = new SortedArrayList { Comparer = StringComparer.OrdinalIgnoreCase };
            // "a" and "A" compare equal under OrdinalIgnoreCase, so they sit next to each other in
            // insertion order.
            foreach (string pismeno in new[] { "a", "A", "b", "c" })
                seznam.Insert(pismeno);

            // Removing "a" takes out the first element with an equal key, leaving "A". Removing
            // "x" finds nothing and leaves the list unchanged.
            seznam.Remove("a");
            seznam.Remove("x");
            Assert.Equal(new[] { "A", "b", "c" }, seznam.Cast<string>());
            // The search starts at index 1, where "b" now stands.
            Assert.Equal(1, seznam.IndexOf("b", 1));

            // neserazeny seznam se prohledava sekvencne: od indexu 2 jeden prvek
            seznam.Add("d");
            // Add appends "d" without sorting, so the search is sequential: it examines one
            // element starting at index 2 and finds "c" there.
            Assert.Equal(2, seznam.IndexOf("c", 2, 1));
        }

        #region Pomocne
        /// <summary>
        /// PixelSize is world units per pixel, so each coordinate may be off by one pixel.
        /// </summary>
        private static void StredJe(SharpMap.Map mapa, double x, double y)
        {
            // klik se trefi jen na cely pixel
            Assert.InRange(mapa.Center.X, x - mapa.PixelSize, x + mapa.PixelSize);
            Assert.InRange(mapa.Center.Y, y - mapa.PixelSize, y + mapa.PixelSize);
        }

        /// <summary>
        /// Obraz v okne je obrazem mapy v jejim soucasnem stavu (tak, jak ji mapa prave vykresli).
        /// </summary>
        private static void ObrazJeMapou(HlavniOkno okno)
        {
            PictureBox mapa = Prostredi.Pole<PictureBox>(okno, "pbMap");
            Bitmap ukazany = (Bitmap)mapa.Image;
            Bitmap spravny = (Bitmap)Prostredi.Pole<IZobrazeni>(okno, "vykresleni").DejObrazekMapy(mapa.Size);
            Assert.Equal(spravny.Size, ukazany.Size);
            int rozdilnych = 0;
            // Every third pixel in each direction is compared. For example, a 600×400 image gives
            // 200 × 134 = 26800 samples, and any difference fails the test.
            for (int x = 0; x < spravny.Width; x += 3)
                for (int y = 0; y < spravny.Height; y += 3)
                    if (spravny.GetPixel(x, y) != ukazany.GetPixel(x, y))
                        rozdilnych++;
            Assert.Equal(0, rozdilnych);
        }

        /// <summary>
        /// The image is cast to Bitmap, and every pixel is tested with GetPixel.
        /// </summary>
        private static int PocetBarevnych(Image obraz, Func<Color, bool> podminka)
        {
            Bitmap bitmapa = (Bitmap)obraz;
            int pocet = 0;
            for (int x = 0; x < bitmapa.Width; x++)
                for (int y = 0; y < bitmapa.Height; y++)
                    if (podminka(bitmapa.GetPixel(x, y)))
                        pocet++;
            return pocet;
        }

        // pozadi popisku mista je pruhledna barva mista (depo YellowGreen, ostatni Red) na bile
        private static bool JePopisekMista(Color c)
        {
            // The first clause matches greenish pixels, where green exceeds blue by more than 40
            // and exceeds red. The second matches pinkish ones: for example, red blended about 40%
            // over white gives R 255 and G = B ≈ 153, inside the 90–160 range.
            return (c.G > c.B + 40 && c.G > c.R) || (c.R > 200 && c.G > 90 && c.G < 160 && c.B > 90 && c.B < 160);
        }

        private static bool JeCervena(Color c)
        {
            // The pixel must be strongly red with little green or blue, so blended edge pixels
            // mostly don't count.
            return c.R > 200 && c.G < 60 && c.B < 60;
        }

        private static bool JeModra(Color c)
        {
            return c.B > 200 && c.R < 60 && c.G < 60;
        }

        /// <summary>
        /// Kopie site ulic jinym jmenem mimo slozky programu.
        /// </summary>
        private static string KopieUlic(string nazev)
        {
            // A shapefile needs its .shp, .shx and .dbf parts together. File.Copy throws if a
            // target file already exists, so each name can be copied only once per environment.
            foreach (string pripona in new[] { ".shp", ".shx", ".dbf" })
                File.Copy(Prostredi.Cesta("WorkLayer", "ulice" + pripona), Prostredi.Cesta(nazev + pripona));
            return Prostredi.Cesta(nazev + ".shp");
        }

        /// <summary>
        /// Tlacitko, ktere otevre modalni okno, se stiskne az po kroku robota, aby robot mohl
        /// obslouzit i to okno.
        /// </summary>
        private static void KlikPozdeji(Form okno, string tlacitko)
        {
            // BeginInvoke queues the click on the dialog's message loop, so the robot step returns
            // before the modal window opens and the next step can handle that window.
            okno.BeginInvoke((Action)(() => Prostredi.Prvek<Button>(okno, tlacitko).PerformClick()));
        }

        private static void Otevri(Form dialog, string soubor)
        {
            // The file-name box is found as the ComboBox on the same row as the "File name:"
            // label.
            Label popis = dialog.Controls.OfType<Label>().Single(l => l.Text == "File name:");
            dialog.Controls.OfType<ComboBox>().Single(c => c.Top == popis.Top).Text = soubor;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        }

        private static void VyberBarvu(Form dialog, Color barva)
        {
            // Colour swatches sit one level below the dialog's own controls. The swatch is chosen
            // by its type name and by its private internalcolor field, compared by ARGB.
            Control vzorek = dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())
                .First(c => c.GetType().Name == "SmallColorControl" && Prostredi.Pole<Color>(c, "internalcolor").ToArgb() == barva.ToArgb());
            // OnClick selects the swatch as a mouse click would; OK then closes the dialog with
            // that colour.
            Prostredi.Vyvolej(vzorek, "OnClick", EventArgs.Empty);
            dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        }
        #endregion
    }
}
