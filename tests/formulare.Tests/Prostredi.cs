using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

// Testy sdili pracovni adresar procesu a databazi, proto bezi jeden po druhem.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace formulare.Tests
{
    /// <summary>
    /// Prostredi programu, jak ho ma po cistem checkoutu: slozky WorkLayer, Cursors, Nastaveni
    /// a Statistiky v docasnem koreni a pracovni adresar dve urovne pod nim (jako bin/Debug).
    /// Koren je jeden na cely beh, protoze program si slozky vrstev pamatuje ve statickych polich;
    /// kazdy test ho vyprazdni a naplni znovu. Tabulka vozidla testovaci databaze dp_testy se vyprazdni.
    /// </summary>
    public class Prostredi : IDisposable
    {
        public static readonly string Repozitar = NajdiRepozitar();
        public static readonly string Koren = Path.Combine(Path.GetTempPath(), "formulare-testy-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        public static readonly string PracovniAdresar = Path.Combine(Koren, "bin", "Debug");
        // Mono si pamatuje posledni slozku dialogu souboru; slozka predchoziho testu uz nemusi existovat.
        public static readonly string PametDialogu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "mwf_config");

        private readonly List<Form> okna = new List<Form>();

        public Prostredi()
        {
            // Okno cekani bezi ve vlakne workeru z fondu vlaken; jedno vlakno fondu drzi spojeni
            // testovaciho hostitele, a pri dvou jadrech by worker cekal na nove vlakno fondu.
            System.Threading.ThreadPool.SetMinThreads(8, 8);
            if (Directory.Exists(Koren))
                Directory.Delete(Koren, true);

            foreach (string slozka in new[] { "WorkLayer", "Cursors" })
            {
                Directory.CreateDirectory(Path.Combine(Koren, slozka));
                foreach (string soubor in Directory.GetFiles(Path.Combine(Repozitar, "formulare", slozka)))
                    File.Copy(soubor, Path.Combine(Koren, slozka, Path.GetFileName(soubor)));
            }
            Directory.CreateDirectory(Path.Combine(Koren, "Nastaveni"));
            Directory.CreateDirectory(Path.Combine(Koren, "Statistiky"));
            Directory.CreateDirectory(PracovniAdresar);
            Directory.SetCurrentDirectory(PracovniAdresar);

            NastavPripojeni();
            Sql("DELETE FROM vozidla");

            if (File.Exists(PametDialogu))
                File.Delete(PametDialogu);
        }

        public static string Cesta(params string[] casti)
        {
            return Path.Combine(new[] { Koren }.Concat(casti).ToArray());
        }

        /// <summary>
        /// Otevre hlavni okno programu; zavre se na konci testu.
        /// </summary>
        public HlavniOkno Otevri()
        {
            HlavniOkno okno = new HlavniOkno();
            okno.Show();
            Application.DoEvents();
            okna.Add(okno);
            return okno;
        }

        public void Dispose()
        {
            foreach (Form okno in okna)
                if (!okno.IsDisposed)
                    okno.Close();
            Application.DoEvents();
            // Objekty GDI+ zahozene testem uvolni finalizer ted, ne behem kresleni dalsiho testu
            // (libgdiplus pod Mono neni na soubezne uvolnovani stavene).
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #region Databaze
        /// <summary>
        /// Retezec z App.config programu, ale na vlastni databazi testu dp_testy (setup.sh): data
        /// programu v dp zustanou, jak jsou.
        /// </summary>
        public static string Pripojeni
        {
            get
            {
                return new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["System.Properties.Settings.dpConnectionString"].ConnectionString)
                    { Database = "dp_testy" }.ConnectionString;
            }
        }

        /// <summary>
        /// Mono cte nastaveni programu z konfigurace spusteneho programu, kterou testovaci
        /// prostredi nema; retezec z App.config programu se proto preda nastaveni primo.
        /// </summary>
        private static void NastavPripojeni()
        {
            Type typ = typeof(HlavniOkno).Assembly.GetType("System.Properties.Settings", true);
            SettingsBase nastaveni = (SettingsBase)typ.GetProperty("Default").GetValue(null);
            nastaveni["dpConnectionString"] = Pripojeni;
        }

        public static object Sql(string prikaz, params object[] hodnoty)
        {
            using (MySqlConnection spojeni = new MySqlConnection(Pripojeni))
            using (MySqlCommand cmd = new MySqlCommand(prikaz, spojeni))
            {
                for (int i = 0; i < hodnoty.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, hodnoty[i]);
                spojeni.Open();
                return cmd.ExecuteScalar();
            }
        }
        #endregion

        #region Sberna mista
        /// <summary>
        /// Prida sberne misto kliknutim do mapy v rezimu Pridej vrchol; dialog vyplni jako
        /// uzivatel. Kontejner je dvojice (index typu kontejneru, index frekvence v nabidce).
        /// </summary>
        public static void PridejMisto(HlavniOkno okno, double x, double y, string ulice, int cp, params int[][] kontejnery)
        {
            Klik(okno, "btnPridej_Click");
            using (new Robot().Okno<SbernyBod>(dialog =>
            {
                Prvek<TextBox>(dialog, "tbJmeno").Text = "Jan";
                Prvek<TextBox>(dialog, "tbPrijmeni").Text = "Novak";
                Prvek<TextBox>(dialog, "tbUlice").Text = ulice;
                Prvek<TextBox>(dialog, "tbCP").Text = cp.ToString();
                Prvek<TextBox>(dialog, "tbMesto").Text = "Praha";
                Prvek<TextBox>(dialog, "tbPSC").Text = "11000";
                foreach (int[] kontejner in kontejnery)
                {
                    Prvek<ComboBox>(dialog, "cbTypKontejneru").SelectedIndex = kontejner[0];
                    Prvek<ComboBox>(dialog, "cbFrekvence").SelectedIndex = kontejner[1];
                    Prvek<Button>(dialog, "btnPridejKontejner").PerformClick();
                }
                Prvek<Button>(dialog, "btnOK").PerformClick();
            }))
            {
                KlikDoMapy(okno, x, y);
            }
        }

        /// <summary>
        /// Klik levym tlacitkem do mapy na misto se souradnicemi mapy x, y.
        /// </summary>
        public static void KlikDoMapy(HlavniOkno okno, double x, double y)
        {
            PictureBox mapa = Pole<PictureBox>(okno, "pbMap");
            System.Drawing.PointF bod = Pole<Zobrazeni.IZobrazeni>(okno, "vykresleni").WorldToImage(new SharpMap.Geometries.Point(x, y));
            Vyvolej(okno, "pbMap_MouseDown", mapa, new MouseEventArgs(MouseButtons.Left, 1, (int)Math.Round(bod.X), (int)Math.Round(bod.Y), 0));
        }
        #endregion

        #region Reflexe
        public static T Pole<T>(object objekt, string nazev)
        {
            return (T)objekt.GetType().GetField(nazev, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(objekt);
        }

        public static void NastavPole(object objekt, string nazev, object hodnota)
        {
            objekt.GetType().GetField(nazev, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(objekt, hodnota);
        }

        public static object Vyvolej(object objekt, string nazev, params object[] argumenty)
        {
            MethodInfo metoda = objekt.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == nazev && m.GetParameters().Length == argumenty.Length);
            try
            {
                return metoda.Invoke(objekt, argumenty);
            }
            catch (TargetInvocationException chyba)
            {
                throw chyba.InnerException;
            }
        }

        /// <summary>
        /// Udalost, jak ji posle ovladaci prvek (napr. klik na tlacitko).
        /// </summary>
        public static void Klik(object okno, string handler)
        {
            Vyvolej(okno, handler, null, EventArgs.Empty);
        }

        public static T Prvek<T>(Control okno, string nazev) where T : Control
        {
            return (T)okno.Controls.Find(nazev, true).First();
        }

        private static string NajdiRepozitar()
        {
            DirectoryInfo adresar = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(adresar.FullName, "formulare")))
                adresar = adresar.Parent;
            return adresar.FullName;
        }
        #endregion
    }

    /// <summary>
    /// Vsechny testy jsou v jedne kolekci, aby po poslednim z nich uklidil KonecBehu.
    /// </summary>
    [CollectionDefinition("Program")]
    public class KolekceProgramu : ICollectionFixture<KonecBehu> { }

    /// <summary>
    /// Pred prvnim testem si zapamatuje pamet dialogu souboru Mono uzivatele, po poslednim smaze
    /// docasny koren a pamet vrati, jak byla.
    /// </summary>
    public sealed class KonecBehu : IDisposable
    {
        private readonly byte[] pametDialogu = File.Exists(Prostredi.PametDialogu) ? File.ReadAllBytes(Prostredi.PametDialogu) : null;
        private readonly bool slozkaPameti = Directory.Exists(Path.GetDirectoryName(Prostredi.PametDialogu));

        public void Dispose()
        {
            // Mono by pamet dialogu testu zapsal az pri ukonceni procesu (finalizer MWFConfig).
            object pamet = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null);
            if (pamet != null)
                GC.SuppressFinalize(pamet);
            if (Directory.Exists(Prostredi.Koren))
                Directory.Delete(Prostredi.Koren, true);
            if (pametDialogu != null)
                File.WriteAllBytes(Prostredi.PametDialogu, pametDialogu);
            else if (File.Exists(Prostredi.PametDialogu))
                File.Delete(Prostredi.PametDialogu);
            string slozka = Path.GetDirectoryName(Prostredi.PametDialogu);
            if (!slozkaPameti && Directory.Exists(slozka) && Directory.GetFileSystemEntries(slozka).Length == 0)
                Directory.Delete(slozka);
        }
    }

    /// <summary>
    /// Obsluhuje modalni okna, jako by je obsluhoval uzivatel: casovac ve vlakne testu najde
    /// otevrene okno dalsiho kroku a provede s nim akci. Hlaseni (MessageBox) potvrdi prvnim
    /// tlacitkem (OK, Ano) a zapamatuje si jejich text.
    /// </summary>
    public class Robot : IDisposable
    {
        private readonly Queue<Func<Form, bool>> kroky = new Queue<Func<Form, bool>>();
        private readonly Timer casovac = new Timer();
        public readonly List<string> Hlaseni = new List<string>();

        public Robot()
        {
            casovac.Interval = 50;
            casovac.Tick += Tik;
            casovac.Start();
        }

        public Robot Okno<T>(Action<T> akce) where T : Form
        {
            kroky.Enqueue(okno =>
            {
                T hledane = okno as T;
                if (hledane == null || !hledane.Visible)
                    return false;
                akce(hledane);
                return true;
            });
            return this;
        }

        public int ZbyvaKroku
        {
            get { return kroky.Count; }
        }

        private void Tik(object sender, EventArgs e)
        {
            foreach (Form okno in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!okno.Visible)
                    continue;

                if (okno.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    Hlaseni.Add(Prostredi.Pole<string>(okno, "msgbox_text"));
                    okno.Controls.OfType<Button>().OrderBy(b => b.Left).First().PerformClick();
                    continue;
                }

                if (kroky.Count > 0 && kroky.Peek()(okno))
                    kroky.Dequeue();
            }
        }

        public void Dispose()
        {
            casovac.Stop();
            casovac.Dispose();
        }

        /// <summary>
        /// Krok s oknem, jehoz typ neni dostupny, podle titulku: OpenFileDialog, SaveFileDialog
        /// a ColorDialog jsou pod Mono formulare CommonDialog+DialogForm.
        /// </summary>
        public Robot Okno(string titulek, Action<Form> akce)
        {
            kroky.Enqueue(okno =>
            {
                if (okno.Text != titulek || okno.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm")
                    return false;
                akce(okno);
                return true;
            });
            return this;
        }
    }
}
