/*
 * Tests of the collection points that drive the real main window through its private handlers,
 * fill dialogs through timer-based helpers and check the result in the window's private fields.
 * Each test runs inside a fresh Prostredi, so every test starts with an empty temporary root and
 * an empty vozidla table. Closing a window and calling Otevri again opens a new window on the same
 * root, which checks what the program saved and loads on the next start. A Robot or
 * SouborovyDialog must exist before the click that opens a modal window, because the click does
 * not return until that window closes. Only their timers can act on the window in the meantime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DiplomovaPrace;
using Xunit;
using Zobrazeni;

namespace formulare.Tests
{
    /// <summary>
    /// Sberna mista (ulohy 8, 9 a 16): pridani, uprava a odebrani klikem do mapy, export
    /// a import XML, ulozeni a obnoveni pri zavreni a novem startu.
    /// </summary>
    [Collection("Program")]
    public class SbernaMistaTesty
    {
        /// <summary>
        /// Reads the private place list. The indexes used below assume it keeps the order in which
        /// places were added, which the name assertions confirm.
        /// </summary>
        private static List<ISberneMisto> Mista(HlavniOkno okno)
        {
            return Prostredi.Pole<ISpravaSbernychMist>(okno, "spravaSbernychMist").SeznamSbernychMist;
        }

        /// <summary>
        /// The drawing object of the window. ExistujeBod and the layer names are looked up by the
        /// lowercase place name, as the assertions below show.
        /// </summary>
        private static Vykresleni Mapa(HlavniOkno okno)
        {
            return Prostredi.Pole<Vykresleni>(okno, "vykresleni");
        }

        [Fact]
        public void SbernaMista_PridaniUpravaOdebraniAObnoveniPoStartu()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // Types are added first because each container pair passed to PridejMisto picks
                // items from the type and frequency combo boxes of the dialog.
                SbernaMistaPomoc.PridejTypyKontejneru(okno, new[] { "Plasty", "1100", "2" }, new[] { "Papír", "240", "1" });

                // The first place added acts as the depot. Later in this test it is the one that
                // cannot be removed.
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1, new[] { 0, 2 });
                Prostredi.PridejMisto(okno, -742510, -1042800, "Polní", 2, new[] { 1, 2 });
                Prostredi.PridejMisto(okno, -742750, -1043410, "Nádražní", 3, new[] { 0, 0 }, new[] { 1, 3 });
                // With no pairs given, the loop in PridejMisto adds no containers and only presses
                // OK.
                Prostredi.PridejMisto(okno, -742750, -1042590, "Školní", 4);

                Assert.Equal(new[] { "Hlavní 1", "Polní 2", "Nádražní 3", "Školní 4" }, SbernaMistaPomoc.Nazvy(okno));
                // prichyceno k ulici Hlavni (y = -1043000) a Polni (x = -742500)
                Assert.Equal(-1043000, Mista(okno)[0].Souradnice.Y, 3);
                Assert.Equal(-742500, Mista(okno)[1].Souradnice.X, 3);
                // depo kontejnery neprijme (dialog je ma zakazane)
                Assert.Empty(Mista(okno)[0].Kontejner);
                // Nádražní 3 got two pairs with different types (0 and 1), so its container map
                // holds two entries.
                Assert.Equal(2, Mista(okno)[2].Kontejner.Count);
                Assert.True(Mapa(okno).ExistujeBod("nádražní 3"));
                Assert.Contains(Mapa(okno).Mapa.Layers, v => v.LayerName == "nádražní 3popisek");

                // Uprav vrchol: nejblizsi misto ke kliknuti je Polni 2
                Prostredi.Klik(okno, "btnUprav_Click");
                // The Robot is created before the click, because the click opens SbernyBod
                // modally. The Robot's timer then edits the dialog while the click is still
                // blocked.
                using (new Robot().Okno<SbernyBod>(dialog =>
                {
                    Prostredi.Prvek<TextBox>(dialog, "tbJmeno").Text = "Petr";
                    Prostredi.Prvek<Button>(dialog, "btnOK").PerformClick();
                }))
                {
                    Prostredi.KlikDoMapy(okno, -742530, -1042780);
                }
                // Index 1 is still Polní 2, so editing kept the place in the same position in the
                // list.
                Assert.Equal("Petr", Mista(okno)[1].Majitel.Jmeno);

                // Odeber vrchol: Nadrazni 3 zmizi, depo se odebrat neda
                Prostredi.Klik(okno, "toolStripButton1_Click");
                // No Robot is active for this click. Removing an ordinary place must therefore
                // raise no message box, otherwise the test would stop at the modal window.
                Prostredi.KlikDoMapy(okno, -742740, -1043380);
                // A Robot without steps only confirms message boxes and records their text.
                using (Robot robot = new Robot())
                {
                    Prostredi.KlikDoMapy(okno, -743240, -1043010);
                    Assert.Equal(new[] { "Nelze odebrat depo!" }, robot.Hlaseni);
                }
                Assert.Equal(new[] { "Hlavní 1", "Polní 2", "Školní 4" }, SbernaMistaPomoc.Nazvy(okno));
                Assert.False(Mapa(okno).ExistujeBod("nádražní 3"));

                // The new window in the same Prostredi reads the same Nastaveni folder and the
                // same database, so this acts as a restart of the program.
                okno.Close();
                HlavniOkno znovu = prostredi.Otevri();

                Assert.Equal(new[] { "Hlavní 1", "Polní 2", "Školní 4" }, SbernaMistaPomoc.Nazvy(znovu));
                Assert.Equal("Petr", Mista(znovu)[1].Majitel.Jmeno);
                Assert.Empty(Mista(znovu)[0].Kontejner);
                Assert.True(Mapa(znovu).ExistujeBod("polní 2"));
                Assert.False(Mapa(znovu).ExistujeBod("nádražní 3"));
            }
        }

        [Fact]
        public void PridaniMista_BezVarovaniOTrasach_PrazdnaUliceAStejneJmenoOdmitnuty()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // The click switches the window to add mode. Each following map click opens one
                // SbernyBod dialog.
                Prostredi.Klik(okno, "btnPridej_Click");
                // The four steps are handled as follows. Step 1 is accepted and closes the first
                // dialog. The second map click opens a dialog in which steps 2 and 3 are rejected,
                // so the dialog stays visible and matches the next step again. Step 4 is finally
                // accepted.
                using (Robot robot = new Robot()
                    .Okno<SbernyBod>(dialog => SbernaMistaPomoc.Potvrd(dialog, "Hlavní", 1))
                    .Okno<SbernyBod>(dialog => SbernaMistaPomoc.Potvrd(dialog, "", 2))
                    .Okno<SbernyBod>(dialog => SbernaMistaPomoc.Potvrd(dialog, "HLAVNÍ", 1))
                    .Okno<SbernyBod>(dialog => SbernaMistaPomoc.Potvrd(dialog, "Polní", 2)))
                {
                    // po startu nejsou zadne trasy, pridani se na ne nepta
                    Prostredi.KlikDoMapy(okno, -743250, -1042990);
                    // ostatni kroky patri jednomu dialogu: po odmitnuti zustava otevreny
                    Prostredi.KlikDoMapy(okno, -742510, -1042800);

                    // The second message shows that the duplicate check ignores case: HLAVNÍ 1 is
                    // reported as the existing Hlavní 1.
                    Assert.Equal(new[] { "Vyplňte ulici.", "Sběrné místo Hlavní 1 už existuje." }, robot.Hlaseni);
                    // Zero remaining steps proves that every queued step found a dialog.
                    Assert.Equal(0, robot.ZbyvaKroku);
                }
                Assert.Equal(new[] { "Hlavní 1", "Polní 2" }, SbernaMistaPomoc.Nazvy(okno));
            }
        }

        [Fact]
        public void OdebraniDepa_PovolenoAzKdyzJePosledni()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1);
                Prostredi.PridejMisto(okno, -742510, -1042800, "Polní", 2);

                Prostredi.Klik(okno, "toolStripButton1_Click");
                using (Robot robot = new Robot())
                {
                    // The first click removes Polní 2 at its own point. With only the depot left,
                    // the same click then removes the depot.
                    Prostredi.KlikDoMapy(okno, -742510, -1042800);
                    Prostredi.KlikDoMapy(okno, -742510, -1042800);
                    Assert.Empty(robot.Hlaseni);
                }

                Assert.Empty(Mista(okno));
                Assert.False(Mapa(okno).ExistujeBod("hlavní 1"));
                okno.Close();
                // The empty list also survives a restart, so removing the last place is saved too.
                Assert.Empty(Mista(prostredi.Otevri()));
            }
        }

        [Fact]
        public void UlozeniANacteniXml_NazvySDiakritikouANacteniPodruheNicNeprida()
        {
            // The path lies inside the temporary root, which the second Prostredi deletes. The
            // file's bytes are therefore kept in xml and written back at the start of the second
            // block.
            string soubor = Prostredi.Cesta("mista.xml");
            byte[] xml;
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                SbernaMistaPomoc.PridejTypyKontejneru(okno, new[] { "Papír", "240", "1" });
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1);
                Prostredi.PridejMisto(okno, -742750, -1043410, "Nádražní", 3, new[] { 0, 3 });

                // SouborovyDialog answers the save dialog with the path, and the Robot confirms
                // the success message. Both timers must run before the menu click.
                using (Robot robot = new Robot())
                using (new SouborovyDialog(soubor))
                {
                    Prostredi.Klik(okno, "uložSběrnáMístaToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Sběrná místa byla úspěšně vyexportována." }, robot.Hlaseni);
                }
                xml = File.ReadAllBytes(soubor);
                // The file is decoded as Windows-1250 to check that the street name with
                // diacritics was written in that encoding.
                Assert.Contains("<Ulice>Nádražní</Ulice>", Encoding.GetEncoding("Windows-1250").GetString(xml));
            }

            // cisty start: prazdny seznam mist
            using (Prostredi prostredi = new Prostredi())
            {
                File.WriteAllBytes(soubor, xml);
                HlavniOkno okno = prostredi.Otevri();
                // The file is imported twice. Each time the list must still hold exactly two
                // names, so importing places that already exist adds nothing.
                for (int i = 0; i < 2; i++)
                {
                    using (Robot robot = new Robot())
                    using (new SouborovyDialog(soubor))
                    {
                        Prostredi.Klik(okno, "načtiSběrnáMístaToolStripMenuItem_Click");
                        Assert.Equal(new[] { "Sběrná místa byla úspěšně naimportována." }, robot.Hlaseni);
                    }
                    Assert.Equal(new[] { "Hlavní 1", "Nádražní 3" }, SbernaMistaPomoc.Nazvy(okno));
                }

                ISberneMisto nadrazni = Mista(okno)[1];
                // Y is compared exactly. X is only required to lie within one map unit of the
                // clicked value, because KlikDoMapy rounds the click to whole pixels.
                Assert.Equal(-1043400, nadrazni.Souradnice.Y, 3);
                Assert.InRange(nadrazni.Souradnice.X, -742751.0, -742749.0);
                Assert.Equal("Papír", nadrazni.Kontejner.Keys.Single().Nazev);
                Assert.Equal(4, nadrazni.Kontejner.Values.Single().Frekvence);
                Assert.True(Mapa(okno).ExistujeBod("nádražní 3"));
            }
        }

        [Fact]
        public void UlozeniZrusene_NicNehlasi_VadnySouborNicNeprida()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1);

                // A null path makes SouborovyDialog press Cancel. Obslouzen shows the dialog was
                // really seen, so the empty message list means cancelling reports nothing.
                using (Robot robot = new Robot())
                using (SouborovyDialog dialog = new SouborovyDialog(null))
                {
                    Prostredi.Klik(okno, "uložSběrnáMístaToolStripMenuItem_Click");
                    Assert.True(dialog.Obslouzen);
                    Assert.Empty(robot.Hlaseni);
                }

                string vadny = Prostredi.Cesta("vadny.xml");
                // The file has a valid XML structure, but its single place has an empty souradnice
                // element.
                File.WriteAllText(vadny, "<SbernaMista počet=\"1\"><SbernéMísto><souradnice /></SbernéMísto></SbernaMista>");
                using (Robot robot = new Robot())
                using (new SouborovyDialog(vadny))
                {
                    Prostredi.Klik(okno, "načtiSběrnáMístaToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Chyba vstupního souboru." }, robot.Hlaseni);
                }
                // After the import error, the existing place list is left as it was.
                Assert.Equal(new[] { "Hlavní 1" }, SbernaMistaPomoc.Nazvy(okno));
            }
        }

        /// <summary>
        /// Starts from tomorrow, so the result is always one to seven days ahead. If today is
        /// Tuesday, it returns the Tuesday a week later.
        /// </summary>
        private static DateTime PristiUtery()
        {
            DateTime den = DateTime.Today.AddDays(1);
            while (den.DayOfWeek != DayOfWeek.Tuesday)
                den = den.AddDays(1);
            return den;
        }

        /// <summary>
        /// Spocte trasy dne (vyber data v kalendari); distancni matice vznikne pri tom.
        /// </summary>
        private static double[,] SpoctiDen(HlavniOkno okno)
        {
            // A Robot without steps confirms any message box that appears while the day is
            // computed after the date change.
            using (new Robot())
            {
                Prostredi.Pole<DateTimePicker>(okno, "dtpDatum").Value = PristiUtery();
                // The matrix is read only after the assertion sees CekaniSkoncilo return true.
                Assert.True(PripravaDat.CekaniSkoncilo());
            }
            return Prostredi.Pole<double[,]>(okno, "distancniMatice");
        }

        [Fact]
        public void Zavreni_TypyMistaAMaticeSeVratiDocasneSouboryZmizi()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                SbernaMistaPomoc.PridejTypyKontejneru(okno, new[] { "Plasty", "1100", "2" });
                SbernaMistaPomoc.PridejTypVozidla(okno, "Svozak", "10000");
                // The vehicle row is written directly into the test database. Its typVozu must
                // equal the vehicle type name added just above.
                Prostredi.Sql("INSERT INTO vozidla (nazev, typVozu, x, y, barva, aktivni) VALUES ('auto_0', 'Svozak', 0, 0, 'Red', 0)");
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1);
                Prostredi.PridejMisto(okno, -742510, -1042800, "Polní", 2, new[] { 0, 2 });
                Prostredi.PridejMisto(okno, -742750, -1042590, "Školní", 4, new[] { 0, 2 });
                double[,] matice = SpoctiDen(okno);
                Assert.NotNull(matice);
                // Computing the day leaves shapefiles in the working directory. The check after
                // Close requires that closing deletes all .shp, .shx and .dbf files.
                Assert.NotEmpty(Directory.GetFiles(Prostredi.PracovniAdresar, "*.shp"));

                okno.Close();
                Assert.DoesNotContain(Directory.GetFiles(Prostredi.PracovniAdresar), f => new[] { ".shp", ".shx", ".dbf" }.Contains(Path.GetExtension(f)));

                HlavniOkno znovu = prostredi.Otevri();
                Assert.Equal(new[] { "Plasty" }, Prostredi.Pole<SpravaTypKontejneru>(znovu, "spravaKontejneru").SeznamTypuKontejneru.Select(t => t.Nazev));
                Assert.Equal("Svozak", Prostredi.Pole<SpravaTypuVozidel>(znovu, "spravaTypuVozidel").TypyVozidel.Single().Nazev);
                Assert.Contains(Prostredi.Pole<ComboBox>(znovu, "cbTypVozidla").Items.Cast<object>(), p => p is TypVozidla);
                Assert.Equal(new[] { "Hlavní 1", "Polní 2", "Školní 4" }, SbernaMistaPomoc.Nazvy(znovu));
                // The matrix read after the restart must equal the computed one element by
                // element.
                Assert.Equal(matice, Prostredi.Pole<double[,]>(znovu, "distancniMatice"));
            }
        }

        [Fact]
        public void MaticeNesouhlasiciSMistySeNeulozi_KratkySouborSeNenacte()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                SbernaMistaPomoc.PridejTypyKontejneru(okno, new[] { "Plasty", "1100", "2" });
                SbernaMistaPomoc.PridejTypVozidla(okno, "Svozak", "10000");
                Prostredi.Sql("INSERT INTO vozidla (nazev, typVozu, x, y, barva, aktivni) VALUES ('auto_0', 'Svozak', 0, 0, 'Red', 0)");
                Prostredi.PridejMisto(okno, -743250, -1042990, "Hlavní", 1);
                Prostredi.PridejMisto(okno, -742510, -1042800, "Polní", 2, new[] { 0, 2 });
                Assert.NotNull(SpoctiDen(okno));
                // misto pribylo po vypoctu: matice 2x2 uz neplati
                Prostredi.PridejMisto(okno, -742750, -1042590, "Školní", 4);
                okno.Close();

                string soubor = Prostredi.Cesta("Nastaveni", "DistancniMatice.bin");
                Assert.False(File.Exists(soubor));
                okno = prostredi.Otevri();
                Assert.Null(Prostredi.Pole<double[,]>(okno, "distancniMatice"));
                okno.Close();

                // hlavicka 3x3 bez hodnot
                File.WriteAllBytes(soubor, new byte[] { 3, 0, 0, 0, 3, 0, 0, 0, 1 });
                // Three places are saved, so a 3x3 header matches their number. The missing values
                // alone must therefore keep the matrix from loading.
                Assert.Null(Prostredi.Pole<double[,]>(prostredi.Otevri(), "distancniMatice"));
            }
        }
    }
}
