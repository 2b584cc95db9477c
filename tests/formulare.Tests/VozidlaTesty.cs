/*
 * Exercises the vehicle fleet against the vozidla table on three levels. These are the vehicle
 * management dialog opened from the main menu, the tracking tab that puts active vehicles on the
 * map and moves them on timer ticks, and SpravaVozidelDB used directly. Each test starts a
 * Prostredi. Dialog tests also start a Robot, register a handler for the next SpravaVozidelForm,
 * trigger the menu handler that opens the dialog and compare the message boxes collected in
 * robot.Hlaseni. Positions are written with NastavPolohu and read back from map layers with
 * BodNaMape, while Radky reads the stored rows directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DiplomovaPrace;
using formulare;
using GlacialComponents.Controls;
using MySql.Data.MySqlClient;
using PrepocetSouradnic;
using Xunit;
using Zobrazeni;
using static formulare.Tests.Prostredi;

namespace formulare.Tests
{
    /// <summary>
    /// Vozovy park (Sprava -> Sprava vozidel), sledovani vozidel na mape a SpravaVozidelDB,
    /// vse nad tabulkou vozidla.
    /// </summary>
    [Collection("Program")]
    public class VozidlaTesty
    {
        #region Sprava vozidel
        /// <summary>
        /// Three Auto vehicles become Auto_0 to Auto_2. The second add reuses the name Auto and is
        /// rejected, and removing row 1 deletes Auto_1, leaving Auto_0 and Auto_2.
        /// </summary>
        [Fact]
        public void SpravaVozidel_PridaTriVozidlaOdmitneStejnyNazevOdebereJednoAOknoToUkazeZnovu()
        {
            using (Prostredi prostredi = new Prostredi())
            using (Robot robot = new Robot())
            {
                HlavniOkno okno = prostredi.Otevri();
                PridejTyp(okno);

                // The handler is registered before Klik opens the dialog, and the steps are queued
                // with Proved so they run from the dialog's own message loop.
                robot.Okno<SpravaVozidelForm>(dialog => Proved(dialog, () =>
                {
                    PridejVozidla(dialog, "Auto", 0, "3");
                    PridejVozidla(dialog, "Auto", 0, "2");
                    Prvek<ListView>(dialog, "lvVozidla").Items[1].Selected = true;
                    Prvek<Button>(dialog, "btnOdeberVozidla").PerformClick();
                    Prvek<Button>(dialog, "btnOKVozidlo").PerformClick();
                }));
                Klik(okno, "přidejVozidloToolStripMenuItem_Click");

                Assert.Equal(new[] { "Vozidlo musí mít unikátní název." }, robot.Hlaseni);
                Assert.Equal(new[] { "Auto_0|Lis", "Auto_2|Lis" }, Radky());

                // Reopening the dialog and closing it without OK checks that its list is rebuilt
                // from the saved fleet.
                string[] seznam = null;
                robot.Okno<SpravaVozidelForm>(dialog =>
                {
                    seznam = Prvek<ListView>(dialog, "lvVozidla").Items.Cast<ListViewItem>().Select(r => r.Text).ToArray();
                    dialog.Close();
                });
                Klik(okno, "přidejVozidloToolStripMenuItem_Click");

                Assert.Equal(new[] { "Auto_0", "Auto_2" }, seznam);
            }
        }

        [Fact]
        public void SpravaVozidel_NeuplneZadaniNebezTypuNicNeulozi()
        {
            using (Prostredi prostredi = new Prostredi())
            using (Robot robot = new Robot())
            {
                HlavniOkno okno = prostredi.Otevri();

                // bez typu vozidel se okno neotevre a uzivatel se dozvi proc
                Klik(okno, "přidejVozidloToolStripMenuItem_Click");
                Assert.Equal(new[] { "Nemáte nadefinovaná žádná vozidla. Nepůjde vytvořit vozový park. Nejprve zadejte typy vozidel." }, robot.Hlaseni);

                // The message from the first click is cleared, so the later assertion lists only
                // the dialog's four messages, one per invalid step and in order.
                PridejTyp(okno);
                robot.Hlaseni.Clear();
                robot.Okno<SpravaVozidelForm>(dialog => Proved(dialog, () =>
                {
                    // An empty count, no selected type, a non-numeric count and a removal with no
                    // selection each fail validation, so nothing reaches the table.
                    PridejVozidla(dialog, "Auto", 0, "");
                    PridejVozidla(dialog, "Auto", -1, "2");
                    PridejVozidla(dialog, "Auto", 0, "dva");
                    Prvek<Button>(dialog, "btnOdeberVozidla").PerformClick();
                    Prvek<Button>(dialog, "btnOKVozidlo").PerformClick();
                }));
                Klik(okno, "přidejVozidloToolStripMenuItem_Click");

                Assert.Equal(new[]
                {
                    "Položky musí být vyplněné",
                    "Vyberte prosím jednu z možností.",
                    "Zadané číslo není typu double.",
                    "Vyberte vozidlo ze seznamu."
                }, robot.Hlaseni);
                Assert.Empty(Radky());
            }
        }

        /// <summary>
        /// Vyplni pridani vozidel a stiskne Pridej; typ je index v nabidce (-1 = nevybran).
        /// </summary>
        private static void PridejVozidla(SpravaVozidelForm dialog, string nazev, int typ, string pocet)
        {
            Prvek<TextBox>(dialog, "tbNazev").Text = nazev;
            // Index -1 clears the combo selection, which the dialog reports as no type chosen.
            Prvek<ComboBox>(dialog, "cbTypVozidla").SelectedIndex = typ;
            Prvek<TextBox>(dialog, "tbPocetVozidel").Text = pocet;
            Prvek<Button>(dialog, "btnPridejVozidla").PerformClick();
        }
        #endregion

        #region Sledovani vozidel
        /// <summary>
        /// Auto_0 is added directly through the window's ISpravaVozidel field, bypassing the
        /// dialog. Its position is written to the table before the tracking list is opened.
        /// </summary>
        [Fact]
        public void Sledovani_ZaskrtnuteVozidloJeNaMapeAJezdiSPolohouZTabulky()
        {
            using (Prostredi prostredi = new Prostredi())
            using (Robot robot = new Robot())
            {
                HlavniOkno okno = prostredi.Otevri();
                TypVozidla typ = PridejTyp(okno);
                Pole<ISpravaVozidel>(okno, "vozidla").PridejVozidlo(new Vozidlo("Auto_0", typ));
                NastavPolohu("Auto_0", -743000, -1043000);

                GlacialList seznam = OtevriSledovani(okno);
                Assert.Equal("Auto_0", seznam.Items[0].SubItems[0].Text);
                // Ticking the checkbox must set aktivni in the table and create a map layer named
                // with the lower-case name auto_0 at the stored point.
                Klikni(seznam, 0);

                Assert.True(Convert.ToBoolean(Sql("SELECT aktivni FROM vozidla WHERE nazev = 'Auto_0'")));
                BodNaMape(okno, "auto_0", -743000, -1043000);

                // A spin box value of 5 must give a timer interval of 5000, the value times 1000.
                Prvek<NumericUpDown>(okno, "numericUpDown1").Value = 5;
                Klik(okno, "btStartSledovani_Click");
                Timer casovac = Pole<Timer>(okno, "timerSledovaniVozidel");
                Assert.True(casovac.Enabled);
                Assert.Equal(5000, casovac.Interval);

                // zarizeni vozidla hlasi novou polohu
                NastavPolohu("Auto_0", -742500, -1043000);
                // The tick handler is called directly instead of waiting for the timer, so the
                // layer must move to the new table position within one tick.
                Vyvolej(okno, "timerSledovaniVozidel_Tick", casovac, EventArgs.Empty);
                BodNaMape(okno, "auto_0", -742500, -1043000);

                // A second click on the same button turns tracking off again.
                Klik(okno, "btStartSledovani_Click");
                Assert.False(casovac.Enabled);
                Assert.Empty(robot.Hlaseni);
            }
        }

        /// <summary>
        /// Leaving the tracking tab must stop the timer and reset the button caption, so on return
        /// the button reads "Zapnout sledování" until tracking is started again.
        /// </summary>
        [Fact]
        public void Sledovani_OdchodZeZalozkySledovaniVypneATlacitkoHoZaseZapne()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                OtevriSledovani(okno);
                Timer casovac = Pole<Timer>(okno, "timerSledovaniVozidel");
                Klik(okno, "btStartSledovani_Click");

                TabControl zalozky = Prvek<TabControl>(okno, "TabNastaveni");
                zalozky.SelectedTab = Prvek<TabPage>(okno, "tabPlanovacTras");
                Assert.False(casovac.Enabled);
                OtevriSledovani(okno);
                Assert.Equal("Zapnout sledování", Prvek<Button>(okno, "btStartSledovani").Text);

                Klik(okno, "btStartSledovani_Click");
                Assert.True(casovac.Enabled);
                Assert.Equal("Vypnout sledování", Prvek<Button>(okno, "btStartSledovani").Text);
            }
        }

        /// <summary>
        /// The tracking list is built while Ab_0 and Auto_0 exist, with Ab_0 in row 0 and Auto_0 in
        /// row 1, which is then ticked.
        /// </summary>
        [Fact]
        public void Sledovani_PoZmeneVozovehoParkuPatriPolohaAZaskrtnutiSvemuVozidlu()
        {
            using (Prostredi prostredi = new Prostredi())
            using (Robot robot = new Robot())
            {
                HlavniOkno okno = prostredi.Otevri();
                TypVozidla typ = PridejTyp(okno);
                ISpravaVozidel vozidla = Pole<ISpravaVozidel>(okno, "vozidla");
                vozidla.PridejVozidlo(new Vozidlo("Ab_0", typ));
                vozidla.PridejVozidlo(new Vozidlo("Auto_0", typ));
                NastavPolohu("Auto_0", -743000, -1043000);
                GlacialList seznam = OtevriSledovani(okno);
                Klikni(seznam, 1);

                // seznam se neobnovi: Ab_0 odebere jine okno, Zet_0 prida a zapne jiny klient sluzby
                vozidla.OdeberVozidlo("Ab_0");
                vozidla.PridejVozidlo(new Vozidlo("Zet_0", typ) { Aktivni = true });
                NastavPolohu("Auto_0", -742500, -1043000);
                // The handler gets a null sender. It must cope with the stale row for the removed
                // Ab_0 and with Zet_0, which has no row, without raising any message.
                Vyvolej(okno, "timerSledovaniVozidel_Tick", null, EventArgs.Empty);

                Assert.Empty(robot.Hlaseni);
                // The stale Ab_0 row shows 0 while Auto_0's row shows the newly stored x. The
                // comma is replaced so the check does not depend on the culture's decimal
                // separator.
                Assert.Equal("0", seznam.Items[0].SubItems[2].Text);
                Assert.StartsWith("50.0879", seznam.Items[1].SubItems[2].Text.Replace(',', '.'));
                BodNaMape(okno, "auto_0", -742500, -1043000);

                // Two clicks on the stale row toggle it on and off. Auto_0 must stay active in the
                // table and keep its map point, so the stale row's state must not spill over to
                // another vehicle.
                Klikni(seznam, 0);
                Klikni(seznam, 0);
                Assert.True(Convert.ToBoolean(Sql("SELECT aktivni FROM vozidla WHERE nazev = 'Auto_0'")));
                Assert.True(Pole<IZobrazeni>(okno, "vykresleni").ExistujeBod("auto_0"));
            }
        }

        private static GlacialList OtevriSledovani(HlavniOkno okno)
        {
            // The tab is switched through SelectedTab, the same change a user makes; the returned
            // GlacialList is the window's vehicle list on that tab.
            Prvek<TabControl>(okno, "TabNastaveni").SelectedTab = Prvek<TabPage>(okno, "tabSledovaniVozidel");
            return Pole<GlacialList>(okno, "glVozy");
        }

        /// <summary>
        /// Klik na zaskrtavatko Aktivni v radku seznamu vozidel.
        /// </summary>
        private static void Klikni(GlacialList seznam, int radek)
        {
            // Subitem 1 hosts an embedded control. Its OnClick is invoked by name through Vyvolej,
            // so the checkbox reacts without a real mouse event.
            Vyvolej(seznam.Items[radek].SubItems[1].Control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Zapise do tabulky polohu vozidla (WGS84 ve stupnich), jak ji hlasi jeho zarizeni, pro bod
        /// mapy x, y; prepocet je programu (mapa X = -Y S-JTSK, Y = -X S-JTSK).
        /// </summary>
        private static void NastavPolohu(string nazev, double x, double y)
        {
            double b, l, h;
            // Following the mapping above, the S-JTSK X is -y and the S-JTSK Y is -x; the
            // transformation returns b and l in radians.
            PrepoctySouradnic.SJTSK_WGS84_transformation_XY_BLH(-y, -x, out b, out l, out h);
            // Latitude b goes to column x and longitude l to column y, both converted to degrees;
            // height h is not stored.
            Sql("UPDATE vozidla SET x = @p0, y = @p1 WHERE nazev = @p2", PrepoctySouradnic.RadianyNaStupne(b), PrepoctySouradnic.RadianyNaStupne(l), nazev);
        }

        private static void BodNaMape(HlavniOkno okno, string vrstva, double x, double y)
        {
            // The layer is looked up by name, and First throws if it does not exist; its point is
            // the envelope centroid. The tolerance of 1 on each axis absorbs rounding from the
            // S-JTSK to WGS84 and back round trip.
            SharpMap.Geometries.Point bod = Pole<Vykresleni>(okno, "vykresleni").Mapa.Layers.First(v => v.LayerName == vrstva).Envelope.GetCentroid();
            Assert.InRange(bod.X, x - 1, x + 1);
            Assert.InRange(bod.Y, y - 1, y + 1);
        }
        #endregion

        #region SpravaVozidelDB
        [Fact]
        public void SpravaVozidelDB_PridaNactePrepinaAktivituPocitaAOdebira()
        {
            using (new Prostredi())
            {
                SpravaTypuVozidel typy = new SpravaTypuVozidel();
                TypVozidla lis = new TypVozidla("Lis", 10000, new List<TypKontejneru>(), 2);
                typy.PridejTypVozidla(lis);
                SpravaVozidelDB sprava = new SpravaVozidelDB(Pripojeni);

                // With an empty table DejVozidla returns null rather than an empty sequence.
                Assert.Null(sprava.DejVozidla(typy));
                Assert.True(sprava.PridejVozidlo(new Vozidlo("Auto_0", lis) { X = 50.087347573778651, Y = 14.418594802327162 }));
                // barva bez jmena se uklada jako sestnactkove ARGB
                System.Drawing.Color barva = System.Drawing.Color.FromArgb(18, 52, 86);
                Assert.True(sprava.PridejVozidlo(new Vozidlo("Auto_1", lis) { Aktivni = true, Barva = barva }));
                // Adding a second Auto_0 returns false, so vehicle names are unique in the table.
                Assert.False(sprava.PridejVozidlo(new Vozidlo("Auto_0", lis)));

                // DejVozidlo looks the stored type name up in typy, so TypVozu equals lis. A
                // vehicle added without a colour comes back as AntiqueWhite, and one added without
                // Aktivni comes back inactive.
                IVozidlo auto = sprava.DejVozidlo("Auto_0", typy);
                Assert.Equal(lis, auto.TypVozu);
                Assert.Equal(50.087347573778651, auto.X);
                Assert.Equal(14.418594802327162, auto.Y);
                Assert.Equal(System.Drawing.Color.AntiqueWhite, auto.Barva);
                Assert.False(auto.Aktivni);
                Assert.Null(sprava.DejVozidlo("Auto_9", typy));
                Assert.Equal(new[] { "Auto_0", "Auto_1" }, sprava.DejVozidla(typy).Select(v => v.Nazev).OrderBy(n => n));
                Assert.Equal(new[] { "Auto_1" }, sprava.DejAktivniVozidla(typy).Select(v => v.Nazev));

                // Activity is switched per name, leaving only Auto_0 active while the count stays
                // at 2.
                sprava.NastavAktivni("Auto_0", true);
                sprava.NastavAktivni("Auto_1", false);
                Assert.Equal(new[] { "Auto_0" }, sprava.DejAktivniVozidla(typy).Select(v => v.Nazev));
                Assert.Equal(2, sprava.PocetVozidel);

                sprava.OdeberVozidlo("Auto_0");
                Assert.Equal(new[] { "Auto_1" }, sprava.DejVozidla(lis).Select(v => v.Nazev));
                Assert.Equal(1, sprava.PocetVozidel);
                // Colours are compared with ToArgb because Color equality also compares whether a
                // colour is named, and FromArgb gives an unnamed one; SpravaVozidelDB2 must read
                // the same value.
                Assert.Equal(barva.ToArgb(), sprava.DejVozidla(lis).Single().Barva.ToArgb());
                Assert.Equal(barva.ToArgb(), new SpravaVozidelDB2().DejVozidla(lis).Single().Barva.ToArgb());
            }
        }
        #endregion

        #region Pomocne
        /// <summary>
        /// Typ kontejneru Papir a typ vozidla Lis, ktery ho vyvazi, v evidenci hlavniho okna.
        /// </summary>
        private static TypVozidla PridejTyp(HlavniOkno okno)
        {
            // The container type is registered before the vehicle type that refers to it, so the
            // vehicle type's only container is already known to the container manager.
            TypKontejneru kontejner = new TypKontejneru("Papir", 1100, 2, true);
            Pole<SpravaTypKontejneru>(okno, "spravaKontejneru").PridejKontejner(kontejner);
            TypVozidla typ = new TypVozidla("Lis", 10000, new List<TypKontejneru> { kontejner }, 2);
            Pole<SpravaTypuVozidel>(okno, "spravaTypuVozidel").PridejTypVozidla(typ);
            return typ;
        }

        /// <summary>
        /// Provede kroky uzivatele v dialogu az z fronty zprav, ne z casovace Robota, aby Robot
        /// mohl potvrzovat hlaseni, ktera kroky otevrou.
        /// </summary>
        private static void Proved(Form dialog, Action kroky)
        {
            // BeginInvoke returns at once; the steps run later on the dialog's thread, when its
            // message loop processes the posted call.
            dialog.BeginInvoke(kroky);
        }

        /// <summary>
        /// Radky tabulky vozidla jako "nazev|typVozu", serazene podle nazvu.
        /// </summary>
        private static string[] Radky()
        {
            List<string> radky = new List<string>();
            // A separate connection built from Pripojeni reads the table as stored. ORDER BY nazev
            // keeps the order stable for the assertions, and GetString needs both columns to be
            // non-null.
            using (MySqlConnection spojeni = new MySqlConnection(Pripojeni))
            using (MySqlCommand cmd = new MySqlCommand("SELECT nazev, typVozu FROM vozidla ORDER BY nazev", spojeni))
            {
                spojeni.Open();
                using (MySqlDataReader cteni = cmd.ExecuteReader())
                    while (cteni.Read())
                        radky.Add(cteni.GetString(0) + "|" + cteni.GetString(1));
            }
            return radky.ToArray();
        }
        #endregion
    }
}
