/*
 * Drives the main window's container-type and vehicle-type dialogs end to end, then checks the
 * results in the window's manager fields, in the vozidla table and after a restart. Each test
 * creates a fresh Prostredi, opens HlavniOkno and seeds data through PripravaDat. It runs dialog
 * steps inside PripravaDat.VDialogu and asserts on the message texts that call returns. The
 * private helpers read state back: TypyKontejneru and TypyVozidel from the managers,
 * KontejneryMist from the collection points and PocetVozidel straight from the database.
 * PripravaDat.Restart returns a new window that the tests assign back to okno, so every later read
 * targets the reopened one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DiplomovaPrace;
using Xunit;

namespace formulare.Tests
{
    /// <summary>
    /// Sprava typu kontejneru a typu vozidel v okne programu.
    /// </summary>
    [Collection("Program")]
    public class TypyTesty
    {
        /// <summary>
        /// Reads the window's container-type manager field and renders each type with ToString. The
        /// assertions expect name and volume only, e.g. "Plast 1100" for a type entered as "Plast
        /// 1100 2".
        /// </summary>
        private static List<string> TypyKontejneru(HlavniOkno okno) =>
            Prostredi.Pole<SpravaTypKontejneru>(okno, "spravaKontejneru").SeznamTypuKontejneru.Select(t => t.ToString()).ToList();

        /// <summary>
        /// Gives the vehicle types held by the window's vehicle-type manager; the tests read Nazev,
        /// Kapacita, PocetVysypu and TypKont from them.
        /// </summary>
        private static List<TypVozidla> TypyVozidel(HlavniOkno okno) => Prostredi.Pole<SpravaTypuVozidel>(okno, "spravaTypuVozidel").TypyVozidel;

        /// <summary>
        /// Kontejnery mist v poradi mist: "typ obsah/frekvence, ...".
        /// </summary>
        private static List<string> KontejneryMist(HlavniOkno okno) =>
            Prostredi.Pole<ISpravaSbernychMist>(okno, "spravaSbernychMist").SeznamSbernychMist
                .Select(m => string.Join(", ", m.Kontejner.Select(k => k.Key + "/" + k.Value.Frekvence).OrderBy(k => k))).ToList();

        /// <summary>
        /// The scalar from Prostredi.Sql is unboxed with a cast to long, so it must come back as a
        /// boxed long; any other boxed numeric type would throw InvalidCastException.
        /// </summary>
        private static long PocetVozidel(string typ) => (long)Prostredi.Sql("SELECT COUNT(*) FROM vozidla WHERE typVozu = @p0", typ);

        /// <summary>
        /// V okne typu kontejneru oznaci radek typu a stiskne Uprav nebo Odeber.
        /// </summary>
        private static void Tlacitko(TypKontejneruForm dialog, string typ, string tlacitko)
        {
            // The row has to be selected before the click, because Uprav and Odeber act on the
            // selected row. The tests assert that "Vyberte typ kontejneru ze seznamu." is absent
            // to show the selection took effect.
            PripravaDat.Vyber(Prostredi.Prvek<ListView>(dialog, "lvKontejnery"), typ);
            Prostredi.Prvek<Button>(dialog, tlacitko).PerformClick();
        }

        /// <summary>
        /// Of the four types entered, only " 240 1" has an empty name, so exactly one "Položky musí
        /// být vyplněné." is expected and three types are stored.
        /// </summary>
        [Fact]
        public void TypyKontejneru_PridaniPrazdnyNazevUpravaOdebraniAPoRestartu()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                List<string> hlaseni = PripravaDat.TypyKontejneru(okno, "Plast 1100 2", " 240 1", "Sklo 120 3", "Bio 240 1");
                Assert.Equal(new[] { "Položky musí být vyplněné." }, hlaseni);

                // Editing goes select, Uprav, change the volume to 150, then Pridej to save the
                // edit; Bio is then removed and OK confirms. Plast is untouched, which leaves
                // Plast 1100 and Sklo 150.
                hlaseni = PripravaDat.VDialogu<TypKontejneruForm>(okno, PripravaDat.SpravaKontejneru, dialog =>
                {
                    Tlacitko(dialog, "Sklo", "btnUprav");
                    Prostredi.Prvek<TextBox>(dialog, "tbObsahKontejneru").Text = "150";
                    PripravaDat.Stiskni(dialog, "btnPridejTypKontejneru");
                    Tlacitko(dialog, "Bio", "btnObederTypKontejneru");
                    PripravaDat.Stiskni(dialog, "btnOKTypKontejneru");
                });
                Assert.DoesNotContain("Vyberte typ kontejneru ze seznamu.", hlaseni);
                Assert.Equal(new[] { "Plast 1100", "Sklo 150" }, TypyKontejneru(okno));

                // Seeing the same list after a restart shows that the edit and the removal were
                // written to storage, not only kept in memory.
                okno = PripravaDat.Restart(prostredi, okno);
                Assert.Equal(new[] { "Plast 1100", "Sklo 150" }, TypyKontejneru(okno));
            }
        }

        /// <summary>
        /// Closing through the Konec menu item must dispose the window; Application.DoEvents lets
        /// the queued close messages run before IsDisposed is checked. Reopening in the same
        /// Prostredi then shows the type that was saved on exit.
        /// </summary>
        [Fact]
        public void Konec_ZavreOknoATypyUlozi()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PripravaDat.TypyKontejneru(okno, "Plast 1100 2");
                Prostredi.Pole<ToolStripMenuItem>(okno, "konecToolStripMenuItem").PerformClick();
                Application.DoEvents();
                Assert.True(okno.IsDisposed);

                okno = prostredi.Otevri();
                Assert.Equal(new[] { "Plast 1100" }, TypyKontejneru(okno));
            }
        }

        [Fact]
        public void UpravaTypuKontejneru_DojdeKTypumVozidelAKMistum()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // Sklo is used both by vehicle type Lis and by the second collection point, so
                // editing it must carry over to both.
                PripravaDat.TypyKontejneru(okno, "Plast 1100 2", "Sklo 120 3");
                PripravaDat.TypVozidla(okno, "Lis", "5000", "2", "Plast", "Sklo");
                Prostredi.PridejMisto(okno, -743250, -1043000, "Hlavni", 1);
                Prostredi.PridejMisto(okno, -742700, -1043000, "Hlavni", 2, new[] { 0, 0 }, new[] { 1, 2 });

                List<string> hlaseni = PripravaDat.VDialogu<TypKontejneruForm>(okno, PripravaDat.SpravaKontejneru, dialog =>
                {
                    Tlacitko(dialog, "Sklo", "btnUprav");
                    // uprava na jiny existujici typ se odmitne a nicemu nic nezmeni
                    Prostredi.Prvek<TextBox>(dialog, "tbTypKontejneru").Text = "Plast";
                    Prostredi.Prvek<TextBox>(dialog, "tbObsahKontejneru").Text = "1100";
                    PripravaDat.Stiskni(dialog, "btnPridejTypKontejneru");
                    // The dialog is still editing the Sklo row after the rejection, so entering
                    // Sklo 150 and pressing Pridej again updates that row; this is why exactly one
                    // message is expected.
                    Prostredi.Prvek<TextBox>(dialog, "tbTypKontejneru").Text = "Sklo";
                    Prostredi.Prvek<TextBox>(dialog, "tbObsahKontejneru").Text = "150";
                    PripravaDat.Stiskni(dialog, "btnPridejTypKontejneru");
                    PripravaDat.Stiskni(dialog, "btnOKTypKontejneru");
                });
                Assert.Equal(new[] { "Kontejner s těmito údaji již v seznamu kontejnerů existuje." }, hlaseni);

                // i po restartu: typ vozidla i misto maji upraveny typ (depo je bez kontejneru)
                okno = PripravaDat.Restart(prostredi, okno);
                // Single() also checks that the edit created no second vehicle type; the expected
                // order Plast then Sklo follows the order of TypKont.
                Assert.Equal(new[] { "Plast 1100", "Sklo 150" }, TypyVozidel(okno).Single().TypKont.Select(t => t.ToString()));
                // KontejneryMist sorts each point's entries, so "Plast 1100/1" comes before "Sklo
                // 150/3" whatever the dictionary order.
                Assert.Equal(new[] { "", "Plast 1100/1, Sklo 150/3" }, KontejneryMist(okno));
            }
        }

        [Fact]
        public void OdebraniTypuKontejneru_ZrusiTypVozidlaSVozidlyJinymUberHoAVezmeHoZeVsechMist()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                // Lis depends only on Plast, while Dodavka has Papir and Sklo. Removing Plast and
                // Sklo therefore covers both the path that deletes a whole vehicle type and the
                // path that only shrinks one.
                PripravaDat.TypyKontejneru(okno, "Plast 1100 2", "Papir 240 1", "Sklo 120 3");
                PripravaDat.TypVozidla(okno, "Lis", "5000", "2", "Plast");
                PripravaDat.TypVozidla(okno, "Dodavka", "2000", "1", "Papir", "Sklo");
                // Two lis vehicles and one dod vehicle are created, so the counts after the
                // removal show which vehicles went away with their type.
                PripravaDat.Vozidla(okno, "lis", "Lis", 2);
                PripravaDat.Vozidla(okno, "dod", "Dodavka", 1);
                Prostredi.PridejMisto(okno, -743250, -1043000, "Hlavni", 1);
                Prostredi.PridejMisto(okno, -742700, -1043000, "Hlavni", 2, new[] { 0, 0 }, new[] { 1, 0 });

                List<string> hlaseni = PripravaDat.VDialogu<TypKontejneruForm>(okno, PripravaDat.SpravaKontejneru, dialog =>
                {
                    Tlacitko(dialog, "Plast", "btnObederTypKontejneru");
                    Tlacitko(dialog, "Sklo", "btnObederTypKontejneru");
                    PripravaDat.Stiskni(dialog, "btnOKTypKontejneru");
                });
                Assert.DoesNotContain("Vyberte typ kontejneru ze seznamu.", hlaseni);

                // Lis mel jen Plast: zmizi i s vozidly; Dodavce zustane Papir
                Assert.Equal(new[] { "Papir 240" }, TypyKontejneru(okno));
                Assert.Equal("Dodavka", TypyVozidel(okno).Single().Nazev);
                Assert.Equal(new[] { "Papir 240" }, TypyVozidel(okno).Single().TypKont.Select(t => t.ToString()));
                Assert.Equal(0, PocetVozidel("Lis"));
                Assert.Equal(1, PocetVozidel("Dodavka"));
                Assert.Equal(new[] { "", "Papir 240/1" }, KontejneryMist(okno));

                // sprava vozidel se da otevrit a ukaze zbyla vozidla
                List<string> vozidla = null;
                // Opening vehicle management afterwards must raise no message. Its list holds
                // dod_0, the single vehicle created for Dodavka, named with the _index suffix.
                hlaseni = PripravaDat.VDialogu<SpravaVozidelForm>(okno, PripravaDat.SpravaVozidel, dialog =>
                {
                    vozidla = Prostredi.Prvek<ListView>(dialog, "lvVozidla").Items.Cast<ListViewItem>().Select(r => r.Text).ToList();
                    PripravaDat.Stiskni(dialog, "btnOKVozidlo");
                });
                Assert.Empty(hlaseni);
                Assert.Equal(new[] { "dod_0" }, vozidla);
            }
        }

        [Fact]
        public void TypyVozidel_PrazdnePolozkyPridaniUpravaOdebraniSVozidlyAPoRestartu()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PripravaDat.TypyKontejneru(okno, "Plast 1100 2", "Papir 240 1");
                List<string> hlaseni = PripravaDat.VDialogu<SpravaTypVozidelForm>(okno, PripravaDat.SpravaTypuVozidel, dialog =>
                {
                    // Uprav bez vybraneho radku nic neupravuje: dalsi typ se prida
                    PripravaDat.Stiskni(dialog, "btnUprav");
                    // With no container ticked this fill gives "Vyplňte typ kontejneru."; the next
                    // one ticks Plast but leaves the capacity empty, which gives "Položky musí být
                    // vyplněné.".
                    PripravaDat.VyplnTypVozidla(dialog, "Lis", "5000", "2");
                    PripravaDat.VyplnTypVozidla(dialog, "Lis", "", "2", "Plast");
                    PripravaDat.VyplnTypVozidla(dialog, "Lis", "5000", "2");
                    PripravaDat.VyplnTypVozidla(dialog, "Dodavka", "2000", "1", "Papir");
                    PripravaDat.Stiskni(dialog, "btnOK");
                });
                // treti pokus uz ma Plast v seznamu kontejneru z druheho
                Assert.Equal(new[] { "Vyplňte typ kontejneru.", "Položky musí být vyplněné." }, hlaseni);
                Assert.Equal(new[] { "Lis", "Dodavka" }, TypyVozidel(okno).Select(t => t.Nazev));
                // One Lis vehicle and two Dodavka vehicles are created; removing Dodavka later
                // must delete both of its rows from vozidla.
                PripravaDat.Vozidla(okno, "lis", "Lis", 1);
                PripravaDat.Vozidla(okno, "dod", "Dodavka", 2);

                hlaseni = PripravaDat.VDialogu<SpravaTypVozidelForm>(okno, PripravaDat.SpravaTypuVozidel, dialog =>
                {
                    ListView seznam = Prostredi.Prvek<ListView>(dialog, "lvTypVozidla");
                    // Lis is edited by select, Uprav, new capacity, Pridej; Dodavka is then
                    // selected and removed before OK.
                    PripravaDat.Vyber(seznam, "Lis");
                    PripravaDat.Stiskni(dialog, "btnUprav");
                    Prostredi.Prvek<TextBox>(dialog, "tbKapacita").Text = "6000";
                    PripravaDat.Stiskni(dialog, "btnPridejTypVozidla");
                    PripravaDat.Vyber(seznam, "Dodavka");
                    PripravaDat.Stiskni(dialog, "btnOdeber");
                    PripravaDat.Stiskni(dialog, "btnOK");
                });
                Assert.DoesNotContain("Vyberte typ vozidla ze seznamu.", hlaseni);
                Assert.Equal(0, PocetVozidel("Dodavka"));
                Assert.Equal(1, PocetVozidel("Lis"));

                okno = PripravaDat.Restart(prostredi, okno);
                TypVozidla lis = TypyVozidel(okno).Single();
                // Assert.Equal on object arrays compares element by element with Equals. Capacity
                // must therefore come back as the double 6000.0 and PocetVysypu as the int 2; a
                // boxed int 6000 would not match.
                Assert.Equal(new object[] { "Lis", 6000.0, 2, "Plast 1100" },
                    new object[] { lis.Nazev, lis.Kapacita, lis.PocetVysypu, string.Join(" ", lis.TypKont) });
            }
        }

        /// <summary>
        /// The test relies on a container assigned to one vehicle type not being offered to
        /// another; removing Dodavka must release both Papir and Sklo.
        /// </summary>
        [Fact]
        public void OdebraniTypuVozidla_UvolniJehoKontejneryProNovyTyp()
        {
            using (Prostredi prostredi = new Prostredi())
            {
                HlavniOkno okno = prostredi.Otevri();
                PripravaDat.TypyKontejneru(okno, "Papir 240 1", "Sklo 120 3");
                PripravaDat.TypVozidla(okno, "Dodavka", "2000", "1", "Papir", "Sklo");

                // v tomze okne se Papir po odebrani nabidne znovu
                List<string> hlaseni = PripravaDat.VDialogu<SpravaTypVozidelForm>(okno, PripravaDat.SpravaTypuVozidel, dialog =>
                {
                    PripravaDat.Vyber(Prostredi.Prvek<ListView>(dialog, "lvTypVozidla"), "Dodavka");
                    PripravaDat.Stiskni(dialog, "btnOdeber");
                    PripravaDat.VyplnTypVozidla(dialog, "Papirak", "2000", "1", "Papir");
                    PripravaDat.Stiskni(dialog, "btnOK");
                });
                // The absence of "Vyplňte typ kontejneru." shows that the Papir tick was accepted
                // for the new type Papirak.
                Assert.DoesNotContain("Vyplňte typ kontejneru.", hlaseni);

                // a po restartu Sklo
                okno = PripravaDat.Restart(prostredi, okno);
                // Adding Sklar returns no messages only if Sklo was stored as free again before
                // the restart.
                hlaseni = PripravaDat.TypVozidla(okno, "Sklar", "1000", "1", "Sklo");
                Assert.Empty(hlaseni);
                // The final list holds exactly Papirak and Sklar, each with the one container it
                // took over.
                Assert.Equal(new[] { "Papirak: Papir 240", "Sklar: Sklo 120" },
                    TypyVozidel(okno).Select(t => t.Nazev + ": " + string.Join(" ", t.TypKont)));
            }
        }
    }
}
