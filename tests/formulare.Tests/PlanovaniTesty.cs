/*
 * These tests plan refuse collection routes in the small town that PripravaDat.Mesto builds
 * through the program's own dialogs. Setting dtpDatum starts the route computation, and Pockej
 * then waits for the wait window to close. The results are read from lvInfo, lvTrasy and the map
 * layers of the private vykresleni field. HTML exports are written while an UlozeniSouboru timer
 * fills in the save dialog. The Plany dialog is driven for a whole period through
 * PripravaDat.VDialogu. The last tests call the planning classes directly: day selection in
 * SpravaVypocetnichPrvku, route building in VypoctovaMatice, and due dates in SberneMisto.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Algoritmy;
using DiplomovaPrace;
using SharpMap.Layers;
using Xunit;
using Zobrazeni;

namespace formulare.Tests
{
    /// <summary>
    /// Trasy dne, jejich ulozeni do HTML a plany na obdobi v mestecku z PripravaDat: v pondeli
    /// jede lis_0 Hlavni 2, Skolni 3, Nadrazni 5 a dod_0 Hlavni 2, Polni 4, Nadrazni 5.
    /// </summary>
    [Collection("Program")]
    public class PlanovaniTesty
    {
        /// <summary>
        /// Element 0 of each array is the item text, and the rest are subitem texts in column
        /// order.
        /// </summary>
        private static List<string[]> Radky(Control okno, string seznam) => Prostredi.Prvek<ListView>(okno, seznam).Items.Cast<ListViewItem>()
            .Select(r => r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();

        private static IEnumerable<string> Sloupec(Control okno, string seznam, int sloupec) => Radky(okno, seznam).Select(r => r[sloupec]);

        /// <summary>
        /// The text is parsed in the current culture, the same one the window used to format the km
        /// values.
        /// </summary>
        private static double Km(string text) => double.Parse(text.Replace(" km", ""));

        /// <summary>
        /// Vrstvy tras, ktere mapa kresli (odebrana trasa prijde o soubor sve vrstvy).
        /// </summary>
        private static List<VectorLayer> Trasy(HlavniOkno okno) => Prostredi.Pole<Vykresleni>(okno, "vykresleni").Mapa.Layers.OfType<VectorLayer>()
            .Where(v => v.LayerName.StartsWith("trasa") && v.DataSource.GetFeatures(null).Rows.Count > 0)
            .GroupBy(v => v.LayerName).Select(g => g.First()).ToList();

        /// <summary>
        /// Uzivatel pocka, az zmizi okno cekani (a overi, ze zmizi).
        /// </summary>
        private static void Pockej() => Assert.True(PripravaDat.CekaniSkoncilo());

        /// <summary>
        /// Zmena data spocita trasy.
        /// </summary>
        private static void NastavDatum(HlavniOkno okno, DateTime datum)
        {
            // Assigning the value fires the main window's date handler. Pockej fails the test if
            // the wait window is still open after PripravaDat's ten-second limit.
            Prostredi.Pole<DateTimePicker>(okno, "dtpDatum").Value = datum;
            Pockej();
        }

        [Fact]
        public void ZmenaData_SpocitaTrasyNakresliJePodelUlicVyplniSeznamyAZapiseStatistiku()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = PripravaDat.Mesto(prostredi);
                using (Robot robot = new Robot())
                {
                    NastavDatum(okno, PripravaDat.Pondeli);
                    Assert.Empty(robot.Hlaseni);
                }

                List<string[]> info = Radky(okno, "lvInfo");
                // Column 3 is the number of stops. Both routes have three: lis_0 serves Hlavni 2,
                // Skolni 3 and Nadrazni 5, while dod_0 serves Hlavni 2, Polni 4 and Nadrazni 5.
                Assert.Equal(new[] { "lis_0|3", "dod_0|3" }, info.Select(r => r[0] + "|" + r[3]));
                // There is one row per stop, and only the first row of each route carries the
                // vehicle name.
                Assert.Equal(new[] { "lis_0", "", "", "dod_0", "", "" }, Sloupec(okno, "lvTrasy", 0));
                // Distinct is needed because Hlavni 2 and Nadrazni 5 appear in both routes.
                Assert.Equal(new[] { "Hlavni 2", "Nadrazni 5", "Polni 4", "Skolni 3" }, Sloupec(okno, "lvTrasy", 1).Distinct().OrderBy(n => n));
                Assert.Equal("2", Prostredi.Pole<Label>(okno, "lPocet").Text);

                // kazda trasa je cara po ulicich: barvy trasy v seznamu a delky trasy v seznamu
                List<VectorLayer> trasy = Trasy(okno);
                // Trasy keeps only layers whose names start with "trasa" and that have features,
                // taking one layer per name.
                Assert.Equal(new[] { "trasa0_0", "trasa1_0" }, trasy.Select(v => v.LayerName));
                for (int i = 0; i < 2; i++)
                {
                    // Row 3*i+1 is the second of route i's three rows, and its colour must match
                    // the line colour of that route's layer.
                    Assert.Equal(Prostredi.Pole<ListView>(okno, "lvTrasy").Items[3 * i + 1].BackColor, trasy[i].Style.Line.Color);
                    double delka = trasy[i].DataSource.GetFeatures(null).Rows.Cast<SharpMap.Data.FeatureDataRow>().Sum(r => r.Geometry.Length);
                    // Map lengths are divided by 1000 and compared with the km shown in lvInfo
                    // column 1 to two decimals.
                    Assert.Equal(Km(info[i][1]), delka / 1000, 2);
                }

                // The daily statistics file uses the d_MM_yyyy name that OknaTesty also writes.
                string statistika = File.ReadAllText(Prostredi.Cesta("Statistiky", PripravaDat.Pondeli.ToString("d_MM_yyyy") + ".txt"));
                Assert.Contains("lis_0", statistika);
                Assert.Contains("dod_0", statistika);
            }
        }

        [Fact]
        public void TlacitkoFiltrTypuAVyberRadku_UkazouTrasyTypuAVozidla()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = PripravaDat.Mesto(prostredi);
                ComboBox typ = Prostredi.Pole<ComboBox>(okno, "cbTypVozidla");
                using (Robot robot = new Robot())
                {
                    NastavDatum(okno, PripravaDat.Pondeli);
                    // This recomputes the routes for the already chosen Monday. The wait that
                    // follows must also end before the filter is used.
                    Prostredi.Klik(okno, "btSpocitej_Click");
                    Pockej();
                    Assert.Equal(new[] { "lis_0", "dod_0" }, Sloupec(okno, "lvInfo", 0));

                    // The combo item text starts with "Dodavka ", so only the delivery van type is
                    // selected.
                    PripravaDat.VyberVNabidce(typ, "Dodavka");
                    Pockej();
                    Assert.Equal(new[] { "dod_0" }, Sloupec(okno, "lvInfo", 0));
                    Assert.Equal(new[] { "dod_0", "", "" }, Sloupec(okno, "lvTrasy", 0));
                    // The lis_0 layer still exists but has lost its features, so Trasy no longer
                    // returns it.
                    Assert.Equal(new[] { "trasa1_0" }, Trasy(okno).Select(v => v.LayerName));
                    // trasa dodavky uz byla nakreslena: nakresli se znovu na misto sve vrstvy
                    Assert.Single(Prostredi.Pole<Vykresleni>(okno, "vykresleni").Mapa.Layers, v => v.LayerName == "trasa1_0");

                    // Index 0 brings back both vehicles, as the next two asserts show.
                    typ.SelectedIndex = 0;
                    Pockej();
                    Assert.Equal(new[] { "lis_0", "dod_0" }, Sloupec(okno, "lvInfo", 0));
                    Assert.Equal(2, Trasy(okno).Count);

                    // Only the lis_0 row stays selected. DoEvents lets the selection handler
                    // redraw the map before the layers are read.
                    PripravaDat.Vyber(Prostredi.Pole<ListView>(okno, "lvInfo"), "lis_0");
                    Application.DoEvents();
                    Assert.Equal(new[] { "trasa0_0" }, Trasy(okno).Select(v => v.LayerName));
                    Assert.Empty(robot.Hlaseni);
                }
            }
        }

        [Fact]
        public void FiltrPredVypoctemSobotaAMaloVozidel_HlaseniMistoTrasACekaniSeZavre()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                // With no delivery vans, the Dodavka route has no vehicle.
                HlavniOkno okno = PripravaDat.Mesto(prostredi, vozidlaDodavky: 0);
                using (Robot robot = new Robot())
                {
                    // vyber typu pred vypoctem (handler vyber sam rusi, proto hlasi dvakrat)
                    PripravaDat.VyberVNabidce(Prostredi.Pole<ComboBox>(okno, "cbTypVozidla"), "Lis");
                    Pockej();
                    Assert.Equal(new[] { "Trasy jeste nebyly spocteny." }, robot.Hlaseni.Distinct());
                    robot.Hlaseni.Clear();

                    // Monday minus two days is a Saturday, which gives "Tento den se nejezdí".
                    NastavDatum(okno, PripravaDat.Pondeli.AddDays(-2));
                    // trasa dodavek nema vozidlo
                    NastavDatum(okno, PripravaDat.Pondeli);
                    Assert.Equal(new[] { "Tento den se nejezdí", "Vozidel je malo" }, robot.Hlaseni);
                }
                // After the failed Monday computation, both lists stay empty.
                Assert.Empty(Radky(okno, "lvInfo"));
                Assert.Empty(Radky(okno, "lvTrasy"));
            }
        }

        [Fact]
        public void UlozTrasy_ZapiseTrasyDneDoHtml()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = PripravaDat.Mesto(prostredi);
                // The timer must run before button1 opens the save dialog, so that trasy.html is
                // typed in and saved.
                using (Robot robot = new Robot())
                using (new UlozeniSouboru(Prostredi.Cesta("trasy.html")))
                {
                    NastavDatum(okno, PripravaDat.Pondeli);
                    Prostredi.Klik(okno, "button1_Click");
                    Pockej();
                    Assert.Empty(robot.Hlaseni);
                }

                string html = File.ReadAllText(Prostredi.Cesta("trasy.html"));
                // The heading uses the day name and the long date in the current culture.
                Assert.Contains(PripravaDat.Pondeli.ToString("dddd") + " - " + PripravaDat.Pondeli.ToString("d. MMMM. yyyy"), html);
                Assert.Contains("Trasa pro vozidlo lis_0 (Lis)", html);
                Assert.Contains("Trasa pro vozidlo dod_0 (Dodavka)", html);
                // Each route's km text and each stop appear after "> ". The depot Hlavni 1 is
                // never listed as a stop.
                foreach (string text in Sloupec(okno, "lvInfo", 1).Concat(new[] { "Hlavni 2", "Skolni 3", "Polni 4", "Nadrazni 5" }))
                    Assert.Contains("> " + text, html);
                Assert.DoesNotContain("Hlavni 1", html);
            }
        }

        [Fact]
        public void Plany_TydenPoDnechSouctyAUlozeniDoDvouHtml()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = PripravaDat.Mesto(prostredi);
                // plany is captured inside the callback so that its lists can be read after the
                // dialog closes.
                Plany plany = null;
                List<string> hlaseni;
                using (new UlozeniSouboru(Prostredi.Cesta("plan.html")))
                {
                    hlaseni = PripravaDat.VDialogu<Plany>(okno, PripravaDat.MenuPlany, dialog =>
                    {
                        plany = dialog;
                        Prostredi.Prvek<DateTimePicker>(dialog, "dtpOD").Value = PripravaDat.Pondeli;
                        // The period runs from Monday to Sunday, seven days.
                        Prostredi.Prvek<DateTimePicker>(dialog, "dtpDO").Value = PripravaDat.Pondeli.AddDays(6);
                        // Klikni presses only once the button is enabled and the dialog's workers
                        // are idle.
                        PripravaDat.Klikni(dialog, "btnPlanuj");
                        // Saving to plan.html produces plan_plany.html and plan_statistiky.html,
                        // which are read below.
                        PripravaDat.Klikni(dialog, "btnUloz");
                        PripravaDat.Klikni(dialog, "btnOK");
                    });
                }
                Pockej();
                Assert.Empty(hlaseni);

                // po dnech pondeli az patek (vikend se nejezdi), kazdy den obe trasy
                Assert.Equal(Enumerable.Range(0, 5).Select(d => PripravaDat.Pondeli.AddDays(d).ToString("dddd")),
                    Prostredi.Prvek<ListView>(plany, "lvPlany").Items.Cast<ListViewItem>().Where(r => r.BackColor == Color.Peru).Select(r => r.Text));
                // Rows with more than three columns are routes rather than day headers: 5 days × 2
                // vehicles = 10.
                List<string[]> trasy = Radky(plany, "lvPlany").Where(r => r.Length > 3).ToList();
                Assert.Equal(10, trasy.Count);

                // soucty: pet dni, kazdy den tri mista kazdeho druhu odpadu
                List<string[]> vozidla = Radky(plany, "lvVozidla");
                Assert.Equal(new[] { "lis_0", "dod_0" }, vozidla.Select(r => r[0]));
                // Each vehicle's total must be five times the km of its first route row, where
                // r[1] is the vehicle and r[3] is the km. This holds to one decimal.
                foreach (string[] vozidlo in vozidla)
                    Assert.Equal(5 * Km(trasy.First(r => r[1] == vozidlo[0])[3]), Km(vozidlo[1]), 1);
                Assert.Equal("2", Prostredi.Prvek<TextBox>(plany, "tbPocetVozidel").Text);
                // Plast is 3 places × 1100 l × 5 days = 16500 l, and Papir is 3 × 240 × 5 = 3600
                // l.
                Assert.Equal(new[] { "Plast|16500 l", "Papir|3600 l" }, Radky(plany, "lvOdpady").Select(r => string.Join("|", r)));

                string plan = File.ReadAllText(Prostredi.Cesta("plan_plany.html"));
                string statistiky = File.ReadAllText(Prostredi.Cesta("plan_statistiky.html"));
                Assert.Contains("Trasa pro vozidlo lis_0 (Lis)", plan);
                // The plan must also contain Friday's date, Monday plus 4.
                Assert.Contains(PripravaDat.Pondeli.AddDays(4).ToString("d. MMMM. yyyy"), plan);
                Assert.Contains("Za celé období", statistiky);
                Assert.Contains("Plast </td><td class=\"right\">16500 l", statistiky);
            }
        }

        [Fact]
        public void PlanyKonecPredZacatkemAMaloVozidel_HlaseniAPrazdnyPlan()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                // Without delivery vans, every planned day lacks a vehicle.
                HlavniOkno okno = PripravaDat.Mesto(prostredi, vozidlaDodavky: 0);
                Plany plany = null;
                List<string> hlaseni;
                using (new UlozeniSouboru(Prostredi.Cesta("plan.html")))
                {
                    hlaseni = PripravaDat.VDialogu<Plany>(okno, PripravaDat.MenuPlany, dialog =>
                    {
                        plany = dialog;
                        Prostredi.Prvek<DateTimePicker>(dialog, "dtpOD").Value = PripravaDat.Pondeli;
                        // An end date three days before the start gives the interval message.
                        Prostredi.Prvek<DateTimePicker>(dialog, "dtpDO").Value = PripravaDat.Pondeli.AddDays(-3);
                        PripravaDat.Klikni(dialog, "btnPlanuj");
                        // With a valid Monday-to-Friday period, planning then fails on the missing
                        // van. Saving repeats the same message, which makes three messages in
                        // total.
                        Prostredi.Prvek<DateTimePicker>(dialog, "dtpDO").Value = PripravaDat.Pondeli.AddDays(4);
                        PripravaDat.Klikni(dialog, "btnPlanuj");
                        // ulozeni skonci stejnym hlasenim a okno cekani se zavre
                        PripravaDat.Klikni(dialog, "btnUloz");
                        PripravaDat.Klikni(dialog, "btnOK");
                    });
                }

                Pockej();
                Assert.Equal(new[] { "Datum zažátku intervalu výpočtu musí být větší než koncové datum.", "Vozidel je malo", "Vozidel je malo" }, hlaseni);
                // After the failures, both summary lists stay empty.
                Assert.Empty(Radky(plany, "lvVozidla"));
                Assert.Empty(Radky(plany, "lvOdpady"));
            }
        }

        /// <summary>
        /// With empty managers and a 0×0 matrix, the result only reports whether the given day is
        /// taken for computation.
        /// </summary>
        private static bool VyberDne(SpravaVypocetnichPrvku vypocty, DateTime den) =>
            vypocty.RozdelVypocet(new SpravaSbernychMist(), new double[0, 0], new SpravaTypKontejneru(), new SpravaTypuVozidel(), den, false);

        [Fact]
        public void VyberDne_PoNovemStartuSeTentyzDenUzNevybira()
        {
            using (new Prostredi())
            {
                // streda, ktera neni dnes ani vcera
                DateTime streda = new DateTime(2020, 6, 17, 8, 0, 0);
                Assert.True(VyberDne(new SpravaVypocetnichPrvku(), streda));

                SpravaVypocetnichPrvku poStartu = new SpravaVypocetnichPrvku();
                // A new instance still refuses the same day three hours later, so the day already
                // chosen is kept beyond one instance. The next day is accepted again.
                Assert.False(VyberDne(poStartu, streda.AddHours(3)));
                Assert.True(VyberDne(poStartu, streda.AddDays(1)));
            }
        }

        [Fact]
        public void ClarkWright_SamostatneMistoMaDobuJizdyAOpakovanyVypocetStejneTrasy()
        {
            // depo, dve blizka mista a jedno 6 km daleko (km); do vozu se vejdou jen dve
            double[,] km = { { 0, 1, 1.2, 6 }, { 1, 0, 0.3, 6.5 }, { 1.2, 0.3, 0, 6.2 }, { 6, 6.5, 6.2, 0 } };
            // Index 0 is the depot, and places 1 and 2 are 0.3 km apart. Place 3 lies more than 6
            // km from all of them.
            VypoctovaMatice matice = new VypoctovaMatice(km, new[] { "Depo", "Hlavni", "Hlavni", "Polni" },
                new double[] { 0, 1100, 1100, 1100 }, new[] { 0, 0.1, 0.1, 0.1 });
            // The three places hold 3300 together, more than the 3000 passed here, while any two
            // hold 2200.
            TypVozidla lis = new TypVozidla("Lis", 3000, new List<TypKontejneru>(), 1);

            // Each route becomes its sorted vertex indexes joined by spaces, and the routes are
            // then sorted so their order does not matter.
            Func<ISpravaTras, string[]> trasy = st => Enumerable.Range(0, st.PocetTras)
                .Select(j => string.Join(" ", st.DejTrasu(j).OrderBy(v => v))).OrderBy(t => t).ToArray();
            ISpravaTras prvni = matice.SpocitejTrasy(lis);
            Assert.Equal(new[] { "1 2", "3" }, trasy(prvni));
            // tam a zpet 2 x 6 km rychlosti 30 km/h, obsluha 0,1 h, vysyp 0,5 h
            ITrasa samostatna = Enumerable.Range(0, prvni.PocetTras).Select(prvni.VratTrasu).Single(t => t.SeznamVrcholu.Count == 1);
            // The lone route to place 3 takes 12 km / 30 km/h = 0.4 h, plus 0.1 h of service and
            // 0.5 h of unloading, which is 1.0 h.
            Assert.Equal(1.0, samostatna.DobaJizdy, 6);

            // A second call on the same matrix must give the same routes.
            Assert.Equal(trasy(prvni), trasy(matice.SpocitejTrasy(lis)));
        }

        [Fact]
        public void Frekvence_CtvrtyCtvrtekOd22AMesicniSvozPoCtyrechTydnech()
        {
            TypKontejneru plast = new TypKontejneru("Plast", 1100, 2, false);
            Kontejner kontejner = new Kontejner(plast, 4);
            SberneMisto misto = new SberneMisto("Hlavni 2") { Kontejner = new Dictionary<TypKontejneru, IKontejner> { { plast, kontejner } } };

            // rijen 2026 zacina ctvrtkem: druhy ctvrtek je 8., ctvrty 22.
            kontejner.PosledniVyber = new DateTime(2026, 10, 8);
            // From the last pickup on 8 October, the pickup on the 22nd, 14 days later, is
            // accepted.
            Assert.True(misto.NastavPosledniVyber(new DateTime(2026, 10, 22), plast, false));

            // mesicne v prvni ctvrtek: po 7. 5. (kveten ma 31 dni) je dalsi 4. 6.
            kontejner.Frekvence = 5;
            kontejner.PosledniVyber = new DateTime(2026, 5, 7);
            // 7 May plus 28 days is 4 June, which is accepted as the next monthly pickup.
            Assert.True(misto.NastavPosledniVyber(new DateTime(2026, 6, 4), plast, false));
        }
    }
}
