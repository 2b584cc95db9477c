/*
 * These are user-style tests of two windows opened from the main window: the monthly statistics
 * window and the About box. Each test builds its data inside a fresh Prostredi. It then drives the
 * main window through its click handlers and reads the results back from the opened window's
 * controls. Messages the program raises are collected in Robot.Hlaseni and compared in the order
 * they were raised. Every Statistiky window is closed before the next one is opened, because
 * OtevriStatistiky requires exactly one of them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace formulare.Tests
{
    /// <summary>
    /// Okna Statistiky (uloha 12) a O programu (uloha 15).
    /// </summary>
    [Collection("Program")]
    public class OknaTesty
    {
        /// <summary>
        /// Soubor statistik dne ve tvaru, ktery pise UlozStatistiky: pocet spravcu, pocet tras,
        /// pak za trasu vozidlo, km, pocet mist, pocet typu a dvojice nazev typu, obsah.
        /// </summary>
        private static void ZapisStatistiky(string den, params object[] radky)
        {
            File.WriteAllLines(Prostredi.Cesta("Statistiky", den + ".txt"), radky.Select(r => r.ToString()));
        }

        private static Statistiky OtevriStatistiky(HlavniOkno okno, int mesic)
        {
            // Month numbers 1 to 12 map to combo indexes 0 to 11.
            Prostredi.Pole<ComboBox>(okno, "cbMesic").SelectedIndex = mesic - 1;
            Prostredi.Klik(okno, "button2_Click");
            Application.DoEvents();
            // Single throws if no Statistiky window is open, or if an earlier one was left open.
            return Application.OpenForms.OfType<Statistiky>().Single();
        }

        private static string[] Radky(Statistiky okno, string seznam)
        {
            // Each row is flattened to its item and subitem texts joined by spaces, e.g. "auto_0
            // 5.5".
            return Prostredi.Prvek<ListView>(okno, seznam).Items.Cast<ListViewItem>()
                .Select(r => string.Join(" ", r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        [Fact]
        public void Statistiky_MesicSeSouborySecteAMesicBezNichNemaData()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                ZapisStatistiky("3_03_2026", 1, 2, "auto_0", 3.5, 2, 1, "Plasty", 1100, "auto_1", 1.25, 1, 2, "Plasty", 1100, "Papír", 240);
                ZapisStatistiky("10_03_2026", 1, 1, "auto_0", 2, 3, 1, "Plasty", 1100);
                ZapisStatistiky("3_04_2026", 1, 1, "auto_0", 100, 9, 1, "Plasty", 1100);
                HlavniOkno okno = prostredi.Otevri();

                Statistiky brezen = OtevriStatistiky(okno, 3);
                // Only the two March files count. auto_0 has 3.5 + 2 = 5.5 km, and April's 100 km
                // is ignored. Waste is Plasty 2×1100 + 1×1100 + 3×1100 = 6600 and Papír 1×240 =
                // 240.
                Assert.Equal(new[] { "auto_0 " + 5.5, "auto_1 " + 1.25 }, Radky(brezen, "lvKM"));
                // odpad = pocet mist trasy x obsah kontejneru
                Assert.Equal(new[] { "Papír 240", "Plasty 6600" }, Radky(brezen, "lvOdpad"));
                Assert.False(Prostredi.Prvek<Label>(brezen, "lZadnaData").Visible);
                brezen.Close();

                Statistiky kveten = OtevriStatistiky(okno, 5);
                // May has no file, so the km list gets a single placeholder row and the label is
                // shown.
                Assert.Equal(new[] { "žádná data" }, Radky(kveten, "lvKM"));
                Assert.True(Prostredi.Prvek<Label>(kveten, "lZadnaData").Visible);
                kveten.Close();
            }
        }

        [Fact]
        public void Statistiky_BezMesiceAVadnySouborHlasiChybuANeotevrou()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                // "tri" stands where a number of km is expected, which makes the March file
                // unreadable.
                ZapisStatistiky("3_03_2026", 1, 1, "auto_0", "tri", 2, 0);
                HlavniOkno okno = prostredi.Otevri();

                using (Robot robot = new Robot())
                {
                    // Clicking before any month is chosen gives the first message. Choosing March
                    // and clicking again reads the bad file and gives the second.
                    Prostredi.Klik(okno, "button2_Click");
                    Prostredi.Pole<ComboBox>(okno, "cbMesic").SelectedIndex = 2;
                    Prostredi.Klik(okno, "button2_Click");
                    Assert.Equal(new[] { "Nejprve vyberte měsíc", "Chyba čtení souboru" }, robot.Hlaseni);
                }
                // Neither failed click leaves a statistics window open.
                Assert.Empty(Application.OpenForms.OfType<Statistiky>());
            }
        }

        [Fact]
        public void OProgramu_OtevreOknoSNazvemAOkHoZavre()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                string nazev = null;
                // The callback runs on the opened About box. It stores the label text into nazev
                // so it can be checked after the box has closed.
                using (Robot robot = new Robot().Okno<OProgramu>(o =>
                {
                    nazev = Prostredi.Prvek<Label>(o, "lNazev").Text;
                    Prostredi.Prvek<Button>(o, "btnOK").PerformClick();
                }))
                {
                    Prostredi.Klik(okno, "oProgramuToolStripMenuItem_Click");
                    // This checks that the callback registered for OProgramu was used up by the
                    // menu click.
                    Assert.Equal(0, robot.ZbyvaKroku);
                }
                Assert.Equal("Dopravní aplikace", nazev);
                Assert.Empty(Application.OpenForms.OfType<OProgramu>());
            }
        }
    }
}
