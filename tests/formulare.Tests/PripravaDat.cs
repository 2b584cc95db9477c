using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace formulare.Tests
{
    /// <summary>
    /// Data pro planovani zadana okny programu jako uzivatel a obsluha jeho dialogu.
    /// </summary>
    public static class PripravaDat
    {
        public const string SpravaKontejneru = "přidejTypKontejneruToolStripMenuItem_Click", SpravaTypuVozidel = "správaTypůVozidelToolStripMenuItem_Click",
            SpravaVozidel = "přidejVozidloToolStripMenuItem_Click", MenuPlany = "plányToolStripMenuItem1_Click";

        /// <summary>
        /// Stiskne tlacitko okna.
        /// </summary>
        public static void Stiskni(Control okno, string tlacitko) => Prostredi.Prvek<Button>(okno, tlacitko).PerformClick();

        /// <summary>
        /// Pondeli aspon dva dny od dneska: pocita se v rezimu planu a denni kontejnery jsou na rade.
        /// </summary>
        public static DateTime Pondeli
        {
            get
            {
                DateTime den = DateTime.Today.AddDays(2);
                while (den.DayOfWeek != DayOfWeek.Monday)
                    den = den.AddDays(1);
                return den;
            }
        }

        /// <summary>
        /// Otevre dialog handlerem hlavniho okna a provede s nim akci, ktera ho i zavre. Vrati
        /// texty potvrzenych hlaseni (i tech z akce: ta potvrdi druhy robot, casovac prvniho
        /// behem akce nebezi).
        /// </summary>
        public static List<string> VDialogu<T>(HlavniOkno okno, string handler, Action<T> akce) where T : Form
        {
            using (Robot hlaseni = new Robot())
            using (Robot kroky = new Robot().Okno(akce))
            {
                Prostredi.Klik(okno, handler);
                return kroky.Hlaseni.Concat(hlaseni.Hlaseni).ToList();
            }
        }

        public static void Vyber(ListView seznam, string text)
        {
            foreach (ListViewItem radek in seznam.Items)
                radek.Selected = radek.Text == text;
        }

        /// <summary>
        /// Vybere polozku "nazev ..." (zadnou, neni-li nabizena).
        /// </summary>
        public static void VyberVNabidce(ComboBox nabidka, string nazev) =>
            nabidka.SelectedItem = nabidka.Items.Cast<object>().FirstOrDefault(p => p.ToString().StartsWith(nazev + " "));

        /// <summary>
        /// Sprava -> Sprava typu kontejneru: typy "nazev obsah cas".
        /// </summary>
        public static List<string> TypyKontejneru(HlavniOkno okno, params string[] typy)
        {
            return VDialogu<TypKontejneruForm>(okno, SpravaKontejneru, dialog =>
            {
                foreach (string[] casti in typy.Select(t => t.Split(' ')))
                {
                    Prostredi.Prvek<TextBox>(dialog, "tbTypKontejneru").Text = casti[0];
                    Prostredi.Prvek<TextBox>(dialog, "tbObsahKontejneru").Text = casti[1];
                    Prostredi.Prvek<TextBox>(dialog, "tbCas").Text = casti[2];
                    Stiskni(dialog, "btnPridejTypKontejneru");
                }
                Stiskni(dialog, "btnOKTypKontejneru");
            });
        }

        /// <summary>
        /// Sprava -> Sprava typu vozidel: jeden typ.
        /// </summary>
        public static List<string> TypVozidla(HlavniOkno okno, string nazev, string kapacita, string vysypy, params string[] kontejnery)
        {
            return VDialogu<SpravaTypVozidelForm>(okno, SpravaTypuVozidel, dialog =>
            {
                VyplnTypVozidla(dialog, nazev, kapacita, vysypy, kontejnery);
                Stiskni(dialog, "btnOK");
            });
        }

        /// <summary>
        /// Vyplni typ, prida mu kontejnery a stiskne Pridej typ vozidla.
        /// </summary>
        public static void VyplnTypVozidla(SpravaTypVozidelForm dialog, string nazev, string kapacita, string vysypy, params string[] kontejnery)
        {
            Prostredi.Prvek<TextBox>(dialog, "tbNazev").Text = nazev;
            Prostredi.Prvek<TextBox>(dialog, "tbKapacita").Text = kapacita;
            Prostredi.Prvek<TextBox>(dialog, "tbVysyp").Text = vysypy;
            foreach (string kontejner in kontejnery)
            {
                VyberVNabidce(Prostredi.Prvek<ComboBox>(dialog, "cbTypKontejneru"), kontejner);
                Stiskni(dialog, "btnPridejKont");
            }
            Stiskni(dialog, "btnPridejTypVozidla");
        }

        /// <summary>
        /// Sprava -> Sprava vozidel: vozidla nazev_0 .. nazev_(pocet-1).
        /// </summary>
        public static List<string> Vozidla(HlavniOkno okno, string nazev, string typ, int pocet)
        {
            return VDialogu<SpravaVozidelForm>(okno, SpravaVozidel, dialog =>
            {
                Prostredi.Prvek<TextBox>(dialog, "tbNazev").Text = nazev;
                VyberVNabidce(Prostredi.Prvek<ComboBox>(dialog, "cbTypVozidla"), typ);
                Prostredi.Prvek<TextBox>(dialog, "tbPocetVozidel").Text = pocet.ToString();
                Stiskni(dialog, "btnPridejVozidla");
                Stiskni(dialog, "btnOKVozidlo");
            });
        }

        public static HlavniOkno Restart(Prostredi prostredi, HlavniOkno okno)
        {
            okno.Close();
            Application.DoEvents();
            return prostredi.Otevri();
        }

        /// <summary>
        /// Mestecko: typy Lis (Plast 1100) a Dodavka (Papir 240), vozidla lis_i a dod_i, depo
        /// Hlavni 1 (bez kontejneru) a mista Hlavni 2 (Plast, Papir), Skolni 3 (Plast),
        /// Polni 4 (Papir), Nadrazni 5 (Plast, Papir), vse denne. Pak restart: teprve po nem
        /// nabidka typu vozidel v planovaci zna nove typy.
        /// </summary>
        public static HlavniOkno Mesto(Prostredi prostredi, int vozidlaLisu = 1, int vozidlaDodavky = 1)
        {
            HlavniOkno okno = prostredi.Otevri();
            TypyKontejneru(okno, "Plast 1100 2", "Papir 240 1");
            TypVozidla(okno, "Lis", "5000", "2", "Plast");
            TypVozidla(okno, "Dodavka", "2000", "1", "Papir");
            if (vozidlaLisu > 0)
                Vozidla(okno, "lis", "Lis", vozidlaLisu);
            if (vozidlaDodavky > 0)
                Vozidla(okno, "dod", "Dodavka", vozidlaDodavky);
            Prostredi.PridejMisto(okno, -743250, -1043000, "Hlavni", 1);
            Prostredi.PridejMisto(okno, -742700, -1043000, "Hlavni", 2, new[] { 0, 0 }, new[] { 1, 0 });
            Prostredi.PridejMisto(okno, -742700, -1042600, "Skolni", 3, new[] { 0, 0 });
            Prostredi.PridejMisto(okno, -742500, -1042800, "Polni", 4, new[] { 1, 0 });
            Prostredi.PridejMisto(okno, -742800, -1043400, "Nadrazni", 5, new[] { 0, 0 }, new[] { 1, 0 });
            return Restart(prostredi, okno);
        }

        private static bool CekejDokud(Func<bool> podminka)
        {
            DateTime konec = DateTime.Now.AddSeconds(10);
            while (podminka())
            {
                if (DateTime.Now > konec)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Pocka, az zmizi okno cekani pBar a dobehnou workery oken (okno cekani se muze ukazat
        /// az po volani); vrati, zda zmizelo.
        /// </summary>
        public static bool CekaniSkoncilo() =>
            CekejDokud(() => Application.OpenForms.Cast<Form>().ToList().Any(f => f is pBar && f.Visible || Prace(f).Any(p => p.IsBusy)));

        private static List<BackgroundWorker> Prace(Form okno) =>
            okno.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(BackgroundWorker)).Select(f => (BackgroundWorker)f.GetValue(okno)).ToList();

        /// <summary>
        /// Stiskne tlacitko okna, az dopocita: do te doby je videt okno cekani a okno pod nim
        /// je zakazane (uzivatel pocka).
        /// </summary>
        public static void Klikni(Form okno, string tlacitko)
        {
            Button button = Prostredi.Prvek<Button>(okno, tlacitko);
            List<BackgroundWorker> prace = Prace(okno);
            CekejDokud(() => !button.CanSelect || prace.Any(p => p.IsBusy));
            button.PerformClick();
        }
    }

    /// <summary>
    /// Vyplni dialog ulozeni souboru (pod Mono formular CommonDialog+DialogForm) jako uzivatel:
    /// cesta do pole File name, pak Save.
    /// </summary>
    public sealed class UlozeniSouboru : IDisposable
    {
        private readonly Timer casovac = new Timer();

        public UlozeniSouboru(string cesta)
        {
            casovac.Interval = 50;
            casovac.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                if (dialog == null)
                    return;
                Label popisek = dialog.Controls.OfType<Label>().First(l => l.Text == "File name:");
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Top == popisek.Top).Text = cesta;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            casovac.Start();
        }

        public void Dispose()
        {
            casovac.Stop();
            casovac.Dispose();
        }
    }
}
