using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace formulare.Tests
{
    /// <summary>
    /// Pomocne kroky pro testy sbernych mist a oken: dialogy vyplnene jako uzivatel.
    /// </summary>
    public static class SbernaMistaPomoc
    {
        /// <summary>
        /// Sprava -> Sprava typu kontejneru: prida typy { nazev, obsah, cas obsluhy } a da OK.
        /// </summary>
        public static void PridejTypyKontejneru(HlavniOkno okno, params string[][] typy)
        {
            using (new Robot().Okno<TypKontejneruForm>(dialog =>
            {
                foreach (string[] typ in typy)
                {
                    Prostredi.Prvek<TextBox>(dialog, "tbTypKontejneru").Text = typ[0];
                    Prostredi.Prvek<TextBox>(dialog, "tbObsahKontejneru").Text = typ[1];
                    Prostredi.Prvek<TextBox>(dialog, "tbCas").Text = typ[2];
                    Prostredi.Prvek<Button>(dialog, "btnPridejTypKontejneru").PerformClick();
                }
                Prostredi.Prvek<Button>(dialog, "btnOKTypKontejneru").PerformClick();
            }))
            {
                Prostredi.Klik(okno, "přidejTypKontejneruToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Sprava -> Sprava typu vozidel: prida typ vozidla vyvazejici prvni typ kontejneru.
        /// </summary>
        public static void PridejTypVozidla(HlavniOkno okno, string nazev, string kapacita)
        {
            using (new Robot().Okno<SpravaTypVozidelForm>(dialog =>
            {
                Prostredi.Prvek<TextBox>(dialog, "tbNazev").Text = nazev;
                Prostredi.Prvek<TextBox>(dialog, "tbKapacita").Text = kapacita;
                Prostredi.Prvek<TextBox>(dialog, "tbVysyp").Text = "2";
                Prostredi.Prvek<ComboBox>(dialog, "cbTypKontejneru").SelectedIndex = 0;
                Prostredi.Prvek<Button>(dialog, "btnPridejKont").PerformClick();
                Prostredi.Prvek<Button>(dialog, "btnPridejTypVozidla").PerformClick();
                Prostredi.Prvek<Button>(dialog, "btnOK").PerformClick();
            }))
            {
                Prostredi.Klik(okno, "správaTypůVozidelToolStripMenuItem_Click");
            }
        }

        /// <summary>
        /// Vyplni majitele, ulici a cislo popisne a stiskne OK az po navratu z kroku robota
        /// (hlaseni o chybe je modalni a robot ho musi potvrdit ze sveho casovace).
        /// </summary>
        public static void Potvrd(SbernyBod dialog, string ulice, int cp)
        {
            Prostredi.Prvek<TextBox>(dialog, "tbJmeno").Text = "Jan";
            Prostredi.Prvek<TextBox>(dialog, "tbPrijmeni").Text = "Novák";
            Prostredi.Prvek<TextBox>(dialog, "tbUlice").Text = ulice;
            Prostredi.Prvek<TextBox>(dialog, "tbCP").Text = cp.ToString();
            Prostredi.Prvek<TextBox>(dialog, "tbMesto").Text = "Praha";
            Prostredi.Prvek<TextBox>(dialog, "tbPSC").Text = "110 00";
            dialog.BeginInvoke((Action)(() => Prostredi.Prvek<Button>(dialog, "btnOK").PerformClick()));
        }

        public static string[] Nazvy(HlavniOkno okno)
        {
            return Prostredi.Pole<DiplomovaPrace.ISpravaSbernychMist>(okno, "spravaSbernychMist").SeznamSbernychMist.Select(m => m.Nazev).ToArray();
        }
    }

    /// <summary>
    /// Souborovy dialog (SaveFileDialog, OpenFileDialog) je pod Mono formular, ktery aplikace
    /// nevidi: casovac ho najde mezi otevrenymi okny, zapise cestu do pole nazvu souboru
    /// a stiskne Ulozit/Otevrit, pri ceste null stiskne Zrusit.
    /// </summary>
    public class SouborovyDialog : IDisposable
    {
        private readonly Timer casovac = new Timer();
        private readonly string cesta;

        public bool Obslouzen { get; private set; }

        public SouborovyDialog(string cesta)
        {
            this.cesta = cesta;
            casovac.Interval = 50;
            casovac.Tick += Tik;
            casovac.Start();
        }

        private void Tik(object sender, EventArgs e)
        {
            foreach (Form okno in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo vlastnik = okno.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                FileDialog dialog = vlastnik == null ? null : vlastnik.GetValue(okno) as FileDialog;
                if (dialog == null || !okno.Visible)
                    continue;

                casovac.Stop();
                Obslouzen = true;
                if (cesta == null)
                {
                    Tlacitko(dialog, "cancelButton").PerformClick();
                    return;
                }
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = cesta;
                Tlacitko(dialog, "openSaveButton").PerformClick();
                return;
            }
        }

        private static Button Tlacitko(FileDialog dialog, string nazev)
        {
            return (Button)typeof(FileDialog).GetField(nazev, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        public void Dispose()
        {
            casovac.Stop();
            casovac.Dispose();
        }
    }
}
