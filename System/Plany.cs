/*
 * Plans waste-collection routes day by day over a user-chosen date range, shows them in a list
 * with per-vehicle distance and per-waste-type volume totals, and can export the same plan as two
 * XHTML pages. For each day both button handlers ask the calculation object to split the work with
 * RozdelVypocet, then take the routes grouped by vehicle type with SpocitejTrasy. PriradTrasy then
 * gives each route a concrete vehicle, and each route is measured against the shared distance
 * matrix. SpocitejTrasy follows RozdelVypocet for the same day, so the calculation object carries
 * state between these two calls. A background worker hosts only a wait dialog on its own thread
 * while all planning runs on the UI thread. After a finished run the plan data on the collection
 * points is reset through RestartDataPlanu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DiplomovaPrace;
using Algoritmy;

 
namespace System
{
    /// <summary>
    /// The on-screen plan and the export both walk the same days with the same calls and differ
    /// only in how they write the results.
    /// </summary>
    public class Plany : Form
    {
        private ListView lvPlany;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Button btnOK;
        private Button btnUloz;
        private DateTimePicker dtpOD;
        private DateTimePicker dtpDO;
        private Label label2;
        private Label label3;
        private Button btnPlanuj;
        /// <summary>
        /// When checked, each route takes one list row with its stops joined. When unchecked, each
        /// stop gets its own row.
        /// </summary>
        private CheckBox cbRadek;
        private ColumnHeader columnHeader6;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private ListView lvVozidla;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ListView lvOdpady;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private Label label1;
        private TextBox tbPocetVozidel;
        private TextBox tbKM;
        private Label label4;
        /// <summary>
        /// WorkerSupportsCancellation is set to true in InitializeComponent. Without it, the
        /// CancelAsync calls that close the wait dialog would throw.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwPlany;
        private PrintDialog pdTisk;
        /// <summary>
        /// Supplies the collection-point names through SeznamSbernychMist, indexed by the stop
        /// numbers in each route, and is reset after each run.
        /// </summary>
        private ISpravaSbernychMist sbernaMista;
        /// <summary>
        /// Created by this form alone. The same instance serves every day of every run, so a day's
        /// RozdelVypocet call always comes before its SpocitejTrasy call.
        /// </summary>
        private ISpravaVypoctu vypocty;
        private SpravaTypKontejneru spravaTypuKontejneru;
        private SpravaTypuVozidel spravaTypuVozidel;
        private ISpravaVozidel spravaVozidel;
        /// <summary>
        /// Passed unchanged to every RozdelVypocet and SpocitejKM call, so all distances shown or
        /// exported come from this one matrix.
        /// </summary>
        private double[,] distancniMatice;
        /// <summary>
        /// Assigned on the worker thread in bwPlany_DoWork and closed in
        /// bwPlany_RunWorkerCompleted. It stays null until the worker has run once.
        /// </summary>
        private pBar barCekej;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The distance matrix is indexed by the collection-point indices that the routes return.
        /// The same matrix is passed to every split and distance calculation.
        /// </summary>
        public Plany(ISpravaSbernychMist sbernaMista, double[,] matice, SpravaTypKontejneru spravaTypuKontejneru, SpravaTypuVozidel spravaTypuVozidel, ISpravaVozidel spravaVozidel)
        {
            // Creates the controls first, so the list views, pickers and worker exist before any
            // handler can run.
            InitializeComponent();
            this.sbernaMista = sbernaMista;
            // The calculation object is the only service built here; all the others are stored
            // exactly as the caller passed them.
            vypocty = new SpravaVypocetnichPrvku();
            distancniMatice = matice;
            this.spravaTypuKontejneru = spravaTypuKontejneru;
            this.spravaTypuVozidel = spravaTypuVozidel;
            this.spravaVozidel = spravaVozidel;
        }

        /// <summary>
        /// Gives the j-th route of each vehicle-type group the j-th vehicle returned for that type.
        /// A vehicle therefore drives at most one route per group per day. Throws when the type has
        /// fewer vehicles than routes.
        /// </summary>
        private void PriradTrasy(List<ISpravaTras> trasy)
        {
            // Refilled for each vehicle-type group, so vehicles of one type are never handed to
            // routes of another.
            List<IVozidlo> vozidla;
            for (int i = 0; i < trasy.Count; i++)
            {
                // The group's Vozidlo value selects which vehicles are returned, and their order
                // decides the assignment below.
                vozidla = spravaVozidel.DejVozidla(trasy[i].Vozidlo);
                // With 3 routes and 2 vehicles the check throws before this group is assigned, but
                // groups earlier in the list keep the vehicles already given to them.
                if (vozidla.Count < trasy[i].PocetTras)
                {
                    // Not caught here, so it ends the whole run in the caller's outer catch, not
                    // just the current day.
                    throw new ApplicationException("Vozidel je malo");
                }
                for (int j = 0; j < trasy[i].PocetTras; j++)
                {
                    // Vehicle order from DejVozidla decides which vehicle gets which route. The
                    // same order on every day gives the same first vehicles the most work.
                    trasy[i].VratTrasu(j).Vozidlo = vozidla[j];
                }
            }
        }

        /// <summary>
        /// Builds the on-screen plan for every day from dtpOD to dtpDO inclusive, then fills the
        /// per-vehicle distance and per-waste-type volume summaries. Any exception, including too
        /// few vehicles, aborts the whole run and shows a warning instead.
        /// </summary>
        private void btnPlanuj_Click(object sender, EventArgs e)
        {
            // The day loop starts from today, not from the chosen start date. Days before zacatek
            // still go through RozdelVypocet but produce no output.
            DateTime datum = DateTime.Now;
            // The worker only shows the wait dialog. The planning below runs on the UI
            // thread, and the dialog is closed at the end through bwPlany.CancelAsync().
            if (!bwPlany.IsBusy) bwPlany.RunWorkerAsync();
            // The three lists are cleared, so pressing the button again replaces the previous plan
            // instead of appending to it.
            lvPlany.Items.Clear();
            lvVozidla.Items.Clear();
            lvOdpady.Items.Clear();
            List<ISpravaTras> trasy;
            ListViewItem polozka;
            // Keyed by container-type name, holding litres collected over the whole range.
            Dictionary<string, double> odpady = new Dictionary<string, double>();
            // Keyed by vehicle name, holding kilometres driven over the whole range. Its entry
            // count is shown as the number of vehicles.
            Dictionary<string, double> najetoVozidla = new Dictionary<string, double>();
            DateTime zacatek = dtpOD.Value;
            // One day is added so the end date is inclusive. With Od = 3rd and Do = 5th, konec is
            // the 6th and the 3rd, 4th and 5th are planned. Both pickers carry a time of day, so
            // the comparisons below are not purely by date.
            DateTime konec = dtpDO.Value.AddDays(1);
            // Errors inside this block, including a failed date check, show one warning and skip
            // the summaries and the plan reset.
            try
            {
                // The message text speaks of the start being greater than the end, but the check
                // rejects an end (plus one day) that lies before the start.
                if (konec < zacatek)
                {
                    throw new ApplicationException("Datum zažátku intervalu výpočtu musí být větší než koncové datum.");
                }
                // The loop only moves forward from today, so days between an earlier start date
                // and today are never planned. With Od set to yesterday, yesterday does not
                // appear.
                while (datum < konec)
                {
                    try
                    {
                        // A day for which the split fails is skipped silently. It adds nothing to
                        // the plan or to the totals.
                        vypocty.RozdelVypocet(sbernaMista, distancniMatice, spravaTypuKontejneru, spravaTypuVozidel, datum, true);
                    }
                    catch
                    {
                        // The date still advances before continue, otherwise the loop would retry
                        // the same failing day forever.
                        datum = datum.AddDays(1);
                        continue;
                    }
                    // Before the requested range, the day is computed but neither listed nor
                    // counted.
                    if (datum < zacatek)
                    {
                        // Only the date moves on. The routes of this day are never fetched or
                        // assigned.
                        datum = datum.AddDays(1);
                    }
                    else
                    {
                        // Fetches the routes of the day just split. Fetching them before
                        // RozdelVypocet for this datum would mix days.
                        trasy = vypocty.SpocitejTrasy();
                        // Gives every route a vehicle before the rows are built, because the rows
                        // and the distance totals read trasa.Vozidlo.Nazev.
                        PriradTrasy(trasy);
                        // The date header row is added only when at least one vehicle type has a
                        // route that day, so days with nothing to collect leave no trace in the
                        // list.
                        int pocetNeprazdnych = 0;
                        for (int i = 0; i < trasy.Count; i++)
                        {
                            if (trasy[i].PocetTras > 0)
                            {
                                pocetNeprazdnych++;
                            }
                        }
                        if (pocetNeprazdnych > 0)
                        {
                            // The day name fills the date column and the full date the vehicle
                            // column. Both follow the current culture's formatting.
                            polozka = new ListViewItem(datum.ToString("dddd"));
                            polozka.SubItems.Add(datum.ToString("d. MMMM. yyyy"));
                            polozka.BackColor = Color.Peru;
                            polozka.ForeColor = Color.White;
                            lvPlany.Items.Add(polozka);
                        }
                        for (int i = 0; i < trasy.Count; i++)
                        {
                            for (int j = 0; j < trasy[i].PocetTras; j++)
                            {
                                // VratTrasu gives the route object with its vehicle, driving time
                                // and stop list, and DejTrasu gives the stop indices used for the
                                // distance and names.
                                var trasa = trasy[i].VratTrasu(j);
                                var body = trasy[i].DejTrasu(j);
                                string nazevVozidla = trasa.Vozidlo.Nazev;
                                // Computed once per route and reused for both the totals and the
                                // length column.
                                double km = vypocty.SpocitejKM(body, distancniMatice);
                                // Distances are keyed by vehicle name. Vehicles sharing a name are
                                // summed together, and tbPocetVozidel counts distinct names.
                                if (najetoVozidla.ContainsKey(nazevVozidla))
                                {
                                    najetoVozidla[nazevVozidla] += km;
                                }
                                else
                                {
                                    najetoVozidla.Add(nazevVozidla, km);
                                }
                                // The container types come from the type of the vehicle actually
                                // assigned by PriradTrasy.
                                for (int k = 0; k < trasa.Vozidlo.TypVozu.TypKont.Count; k++)
                                {
                                    var typKontejneru = trasa.Vozidlo.TypVozu.TypKont[k];
                                    // The volume assumes one container of each type the vehicle
                                    // carries at every stop on the route. For example, a 1100 l
                                    // type on a 12-stop route adds 1100 × 12 = 13200 l.
                                    double svezeno = typKontejneru.Obsah * body.Length;
                                    if (odpady.ContainsKey(typKontejneru.Nazev))
                                    {
                                        odpady[typKontejneru.Nazev] += svezeno;
                                    }
                                    else
                                    {
                                        odpady.Add(typKontejneru.Nazev, svezeno);
                                    }
                                }
                                // Checked: one row per route, with all stop names joined by
                                // spaces. Unchecked: the first stop shares the route row and each
                                // further stop gets its own row below it.
                                if (cbRadek.Checked)
                                {
                                    // A single space leaves the date column blank, so the route
                                    // rows read as belonging to the date row above.
                                    polozka = new ListViewItem(" ");
                                    polozka.SubItems.Add(nazevVozidla);
                                    polozka.ForeColor = Color.Gainsboro;
                                    // The first stop seeds the builder, so an empty stop array
                                    // throws here and aborts the whole run through the outer
                                    // catch.
                                    StringBuilder seznamMist = new StringBuilder(sbernaMista.SeznamSbernychMist[body[0]].Nazev);
                                    for (int k = 1; k < body.Length; k++)
                                    {
                                        seznamMist.Append(" ");
                                        seznamMist.Append(sbernaMista.SeznamSbernychMist[body[k]].Nazev);
                                    }
                                    polozka.SubItems.Add(seznamMist.ToString());
                                    polozka.SubItems.Add(Math.Round(km, 2).ToString() + " km");
                                    polozka.SubItems.Add(PrepoctiCas(trasa.DobaJizdy));
                                    // The stop count comes from SeznamVrcholu, while the joined
                                    // names above come from the DejTrasu array.
                                    polozka.SubItems.Add(trasa.SeznamVrcholu.Count.ToString());
                                    lvPlany.Items.Add(polozka);
                                }
                                else if (trasa.Vozidlo != null)
                                {
                                    // The first row carries the vehicle, first stop, length, time
                                    // and stop count. The remaining stops follow as rows with only
                                    // a name.
                                    polozka = new ListViewItem(" ");
                                    polozka.SubItems.Add(trasa.Vozidlo.Nazev);
                                    polozka.SubItems.Add(sbernaMista.SeznamSbernychMist[trasa.SeznamVrcholu[0]].Nazev);
                                    polozka.SubItems.Add(Math.Round(km, 2).ToString() + " km");
                                    polozka.SubItems.Add(PrepoctiCas(trasa.DobaJizdy));
                                    polozka.SubItems.Add(trasa.SeznamVrcholu.Count.ToString());
                                    lvPlany.Items.Add(polozka);
                                    for (int k = 1; k < trasa.SeznamVrcholu.Count; k++)
                                    {
                                        // The date and vehicle cells stay empty, and the length,
                                        // time and count cells are not added at all.
                                        polozka = new ListViewItem("");
                                        polozka.SubItems.Add("");
                                        polozka.SubItems.Add(sbernaMista.SeznamSbernychMist[trasa.SeznamVrcholu[k]].Nazev);
                                        lvPlany.Items.Add(polozka);
                                    }
                                }
                            }
                        }
                        // Advances only after the day has been listed, so each in-range day is
                        // processed once.
                        datum = datum.AddDays(1);
                    }
                }
                // Distances here are summed unrounded and rounded only for display, so these
                // totals can differ slightly from the exported ones, which round each route first.
                tbPocetVozidel.Text = najetoVozidla.Count.ToString();
                // Starts at zero, so an empty range or a range with no routes shows 0 km and a
                // vehicle count of 0.
                double celkemKm = 0;
                foreach (KeyValuePair<string, double> vozidlo in najetoVozidla)
                {
                    polozka = new ListViewItem(vozidlo.Key);
                    // Each vehicle's sum is rounded only here, for example 12.345 + 7.001 = 19.346
                    // is shown as 19.35 km.
                    polozka.SubItems.Add(Math.Round(vozidlo.Value, 2).ToString() + " km");
                    celkemKm += vozidlo.Value;
                    lvVozidla.Items.Add(polozka);
                }
                tbKM.Text = Math.Round(celkemKm, 2).ToString() + " km";
                foreach (KeyValuePair<string, double> odpad in odpady)
                {
                    polozka = new ListViewItem(odpad.Key);
                    // Volumes are written without rounding because they are whole products of
                    // container size and stop count.
                    polozka.SubItems.Add(odpad.Value.ToString() + " l");
                    lvOdpady.Items.Add(polozka);
                }
                // Resets the plan data on the collection points after a successful run. It is not
                // reached when the run aborts with an exception.
                sbernaMista.RestartDataPlanu();
            }
            catch (Exception ex)
            {
                // Reports the first error of the run. Days already added to lvPlany stay visible,
                // but the summary lists stay empty.
                MessageBox.Show(ex.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Closes the wait dialog even after an error, so the dialog does not stay open.
            bwPlany.CancelAsync();
        }

        /// <summary>
        /// Turns hours as a fraction into "h:mm". For example, 2.75 becomes "2:45" and 0.1 becomes
        /// "0:06". Minutes are rounded to whole numbers first, so 1.999 becomes "2:00".
        /// </summary>
        private string PrepoctiCas(double cas)
        {
            // Rounding to whole minutes first keeps the minutes below 60. For example 1.999 h is
            // 119.94 min, which rounds to 120 min and so gives 2 h and 0 min instead of 1:60.
            double minutCelkem = Math.Round(cas * 60);
            // Whole hours are taken by flooring the rounded minutes, so 165 min gives 2 h.
            double hodiny = Math.Floor(minutCelkem / 60);
            // What is left after the whole hours, for example 165 − 120 = 45 min.
            double minuty = minutCelkem - hodiny * 60;
            // The "00." format pads minutes to two digits, so 6 minutes prints as "06".
            return string.Format("{0}:{1:00.}", hodiny, minuty);
        }

        /// <summary>
        /// Exports the same day-by-day computation as btnPlanuj_Click into two XHTML pages that
        /// share a style.css. Daily statistics are written per day, and a summary for the whole
        /// period is written at the end.
        /// </summary>
        private void btnUloz_Click(object sender, EventArgs e)
        {
            // Uses the same start and bounds as btnPlanuj_Click, so both outputs walk exactly the
            // same days.
            DateTime datum = DateTime.Now;
            DateTime zacatek = dtpOD.Value;
            DateTime konec = dtpDO.Value.AddDays(1);
            List<ISpravaTras> trasy;
            Stream soubor;
            // The chosen path is used only to derive the two output names. Nothing is written to
            // the file it names.
            SaveFileDialog dialog = new SaveFileDialog();
            Dictionary<string, double> odpadyDen = new Dictionary<string, double>();
            Dictionary<string, double> vozidlaDen = new Dictionary<string, double>();
            Dictionary<string, double> odpadyCelkem = new Dictionary<string, double>();
            Dictionary<string, double> vozidlaCelkem = new Dictionary<string, double>();
            // Offers only .html files, so the chosen name usually ends in .html before its
            // extension is replaced.
            dialog.Filter = "html files (*.html)|*.html";
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            // A cancelled dialog skips the whole export, but the plan data reset at the end of the
            // method still runs.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is only created and closed again. Output goes to two files
                // derived from its name: "plan.html" gives "plan_plany.html" and
                // "plan_statistiky.html".
                if ((soubor = dialog.OpenFile()) != null)
                {
                    soubor.Dispose();
                    // Starts the wait dialog only after a file was chosen, so a cancelled save
                    // never shows it.
                    if (!bwPlany.IsBusy) bwPlany.RunWorkerAsync();
                    // Passing null removes the extension together with its dot, so "plan.html"
                    // becomes "plan" before the suffixes are added.
                    string zaklad = Path.ChangeExtension(dialog.FileName, null);
                    string cestaPlany = zaklad + "_plany.html";
                    string cestaStatistiky = zaklad + "_statistiky.html";
                    // Both writers use UTF-8 by default, which matches the charset declared in the
                    // page headers.
                    try
                    {
                        // Both writers sit in using blocks, so they are closed even when a day
                        // throws, leaving partly written pages on disk.
                        using (StreamWriter plany = new StreamWriter(cestaPlany))
                        using (StreamWriter statistiky = new StreamWriter(cestaStatistiky))
                        {
                            plany.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                            plany.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                            plany.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                            plany.WriteLine("<title>Plány</title>");
                            plany.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"style.css\"></head><body>");
                            // Default ToString includes the time of day from the pickers. konec is
                            // taken back one day so the heading shows the chosen end date.
                            plany.WriteLine("<h1 >Plány od {0} do {1}</h1>", zacatek.ToString(), konec.AddDays(-1).ToString());
                            statistiky.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                            statistiky.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                            statistiky.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                            statistiky.WriteLine("<title>Statistiky</title>");
                            statistiky.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"style.css\"></head><body>");
                            // The daily tables follow this heading, and the totals for the whole
                            // period are appended after the loop.
                            statistiky.WriteLine("<h1 >Statistiky </h1>");
                            while (datum < konec)
                            {
                                // Daily dictionaries are recreated each day, and their values are
                                // added into vozidlaCelkem and odpadyCelkem after the day is written.
                                vozidlaDen = new Dictionary<string, double>();
                                // A fresh daily dictionary means each day's statistics show only
                                // that day, while the period totals are kept separately.
                                odpadyDen = new Dictionary<string, double>();
                                try
                                {
                                    // Same split as the on-screen plan. A failing day is skipped
                                    // below and contributes nothing to either page.
                                    vypocty.RozdelVypocet(sbernaMista, distancniMatice, spravaTypuKontejneru, spravaTypuVozidel, datum, true);
                                }
                                catch
                                {
                                    datum = datum.AddDays(1);
                                    continue;
                                }
                                if (datum < zacatek)
                                {
                                    // Before the requested range nothing is written, and no table
                                    // is opened.
                                    datum = datum.AddDays(1);
                                }
                                else
                                {
                                    // A table is opened for every day in range, even one without
                                    // routes. It is closed after that day's statistics.
                                    plany.WriteLine("<table width = 45%  cellspacing=\"-1\" >");
                                    // Routes must be fetched after this day's split and given
                                    // vehicles before their names are written.
                                    trasy = vypocty.SpocitejTrasy();
                                    PriradTrasy(trasy);
                                    int pocetNeprazdnych = 0;
                                    for (int i = 0; i < trasy.Count; i++)
                                    {
                                        if (trasy[i].PocetTras > 0)
                                        {
                                            pocetNeprazdnych++;
                                        }
                                    }
                                    if (pocetNeprazdnych > 0)
                                    {
                                        plany.WriteLine("<tr><th colspan = \"2\">");
                                        plany.WriteLine("{0} - {1}", datum.ToString("dddd"), datum.ToString("d. MMMM. yyyy"));
                                        plany.WriteLine("</th></tr>");
                                        // The statistics table for the day is opened only when
                                        // some vehicle type has routes, matching the conditional
                                        // close further down.
                                        statistiky.WriteLine("<table  width = 45%  cellspacing=\"-1\"><tr><th colspan = \"2\">{0} - {1}</th></tr>", datum.ToString("dddd"), datum.ToString("d. MMMM. yyyy"));
                                    }
                                    for (int i = 0; i < trasy.Count; i++)
                                    {
                                        for (int j = 0; j < trasy[i].PocetTras; j++)
                                        {
                                            var trasa = trasy[i].VratTrasu(j);
                                            var body = trasy[i].DejTrasu(j);
                                            // Each route's distance is rounded to 2 decimals before it
                                            // is added, so the exported totals are sums of rounded
                                            // values.
                                            double km = Math.Round(vypocty.SpocitejKM(body, distancniMatice), 2);
                                            // The vehicle name from PriradTrasy keys the daily
                                            // distance sums, so vehicles sharing a name are summed
                                            // together.
                                            string nazevVozidla = trasa.Vozidlo.Nazev;
                                            if (vozidlaDen.ContainsKey(nazevVozidla))
                                            {
                                                vozidlaDen[nazevVozidla] += km;
                                            }
                                            else
                                            {
                                                vozidlaDen.Add(nazevVozidla, km);
                                            }
                                            // Here the container types come from the group's own
                                            // Vozidlo value, not from the type of the assigned
                                            // vehicle as on screen.
                                            for (int k = 0; k < trasy[i].Vozidlo.TypKont.Count; k++)
                                            {
                                                var typKontejneru = trasy[i].Vozidlo.TypKont[k];
                                                if (odpadyDen.ContainsKey(typKontejneru.Nazev))
                                                {
                                                    // Same volume rule as on screen: container size
                                                    // times the number of stops on the route.
                                                    odpadyDen[typKontejneru.Nazev] += typKontejneru.Obsah * body.Length;
                                                }
                                                else
                                                {
                                                    odpadyDen.Add(typKontejneru.Nazev, typKontejneru.Obsah * body.Length);
                                                }
                                            }
                                            plany.WriteLine("<tr  ><td  colspan = \"2\" class=\"horniPrvni\"  align=\"center\">");
                                            // Shows the assigned vehicle's name and, in
                                            // parentheses, the name held by the route group.
                                            plany.WriteLine("Trasa pro vozidlo {0} ({1})", trasa.Vozidlo.Nazev, trasy[i].Vozidlo.Nazev);
                                            plany.WriteLine("</td></tr>");
                                            plany.WriteLine("<tr class=\"horni\"><td class=\"left\" >");
                                            plany.WriteLine("Počet kilometrů:</td> <td  class=\"right\"> {0} km", km);
                                            plany.WriteLine("</td></tr>");
                                            plany.WriteLine("<tr class=\"horni\"><td class=\"left\" >");
                                            plany.WriteLine("Doba jízdy:</td> <td  class=\"right\"> {0}", PrepoctiCas(trasa.DobaJizdy));
                                            plany.WriteLine("</td></tr>");
                                            plany.WriteLine("<tr><td class=\"left\">");
                                            // The first stop row carries the vehicle name on the
                                            // left, and later stops leave that cell blank.
                                            plany.WriteLine("{0}</td> <td class=\"right\"> {1}", trasa.Vozidlo.Nazev, sbernaMista.SeznamSbernychMist[body[0]].Nazev);
                                            plany.WriteLine("</td></tr>");
                                            for (int k = 1; k < body.Length; k++)
                                            {
                                                plany.WriteLine("<tr ><td class=\"left\">");
                                                // A non-breaking space keeps the left cell from
                                                // being empty, so the row keeps its height in the
                                                // table.
                                                plany.WriteLine("&nbsp;</td><td class=\"right\"> {0}", sbernaMista.SeznamSbernychMist[body[k]].Nazev);
                                                plany.WriteLine("</td></tr>");
                                            }
                                        }
                                    }
                                    // A day without routes opened no statistics table, so it gets no rows of one.
                                    if (pocetNeprazdnych > 0)
                                        statistiky.WriteLine("<tr><td class=\"horniPrvni\">Vozidlo</th><td class=\"horniPrvni\">Celkem najeto</th></tr>");
                                    // Each daily distance is written to the day's statistics and
                                    // added into the period total in the same pass.
                                    foreach (KeyValuePair<string, double> vozidlo in vozidlaDen)
                                    {
                                        if (vozidlaCelkem.ContainsKey(vozidlo.Key))
                                        {
                                            vozidlaCelkem[vozidlo.Key] += vozidlo.Value;
                                        }
                                        else
                                        {
                                            vozidlaCelkem.Add(vozidlo.Key, vozidlo.Value);
                                        }
                                        statistiky.WriteLine("<tr><td class=\"left\">");
                                        // The value is already a sum of per-route distances that
                                        // were rounded first, so it is printed as it is.
                                        statistiky.WriteLine("Vozidlo {0} </td><td class=\"right\">{1} km", vozidlo.Key, vozidlo.Value);
                                        statistiky.WriteLine("</td></tr>");
                                    }
                                    if (pocetNeprazdnych > 0)
                                        statistiky.WriteLine("<tr><td class=\"horniPrvni\">Druh odpadu </th><td class=\"horniPrvni\">celkem svezeno</th></tr>");
                                    // Daily volumes are written and added into the period totals
                                    // the same way as the distances.
                                    foreach (KeyValuePair<string, double> odpad in odpadyDen)
                                    {
                                        if (odpadyCelkem.ContainsKey(odpad.Key))
                                        {
                                            odpadyCelkem[odpad.Key] += odpad.Value;
                                        }
                                        else
                                        {
                                            odpadyCelkem.Add(odpad.Key, odpad.Value);
                                        }
                                        statistiky.WriteLine("<tr><td class=\"left\">");
                                        statistiky.WriteLine("{0} </td><td class=\"right\">{1} l", odpad.Key, odpad.Value);
                                        statistiky.WriteLine("</td></tr>");
                                    }
                                    if (pocetNeprazdnych > 0)
                                        statistiky.WriteLine("</table> </br>");
                                    // The date advances before the plan table is closed. Both
                                    // steps happen on every in-range day, routes or not.
                                    datum = datum.AddDays(1);
                                    plany.WriteLine("</table> </br> ");
                                }
                            }
                            // The period summary follows the daily tables and uses the accumulated
                            // totals from all in-range days.
                            statistiky.WriteLine("<h1> Za celé období</h1>");
                            statistiky.WriteLine("<table  width = 45%  cellspacing=\"-1\">");
                            // Undoes the extra day so the heading shows the inclusive end date the
                            // user picked.
                            konec = konec.AddDays(-1);
                            // Both ends are written with day name and date, without the time of
                            // day shown in the plan page heading.
                            statistiky.WriteLine("<tr><th colspan = \"2\">{0} {1} - {2} {3}</th></tr>", zacatek.ToString("dddd"), zacatek.ToString("d. MMMM. yyyy"), konec.ToString("dddd"), konec.ToString("d. MMMM. yyyy"));
                            statistiky.WriteLine("<tr><td class=\"horniPrvni\">Vozidlo</th><td class=\"horniPrvni\">Celkem najeto</th></tr>");
                            // Every vehicle that drove on any in-range day appears once, with its
                            // total of rounded route distances.
                            foreach (KeyValuePair<string, double> vozidlo in vozidlaCelkem)
                            {
                                statistiky.WriteLine("<tr><td class=\"left\">");
                                statistiky.WriteLine("Vozidlo {0} </td><td class=\"right\">{1} km", vozidlo.Key, vozidlo.Value);
                                statistiky.WriteLine("</td></tr>");
                            }
                            statistiky.WriteLine("<tr><td class=\"horniPrvni\">Druh odpadu </th><td class=\"horniPrvni\">celkem svezeno</th></tr>");
                            foreach (KeyValuePair<string, double> odpad in odpadyCelkem)
                            {
                                statistiky.WriteLine("<tr><td class=\"left\">");
                                statistiky.WriteLine("{0} </td><td class=\"right\">{1} l", odpad.Key, odpad.Value);
                                statistiky.WriteLine("</td></tr>");
                            }
                            statistiky.WriteLine("</table> </br>");
                            // Closing tags go to both pages. The using blocks then flush and close
                            // the files.
                            plany.WriteLine("</body></html>");
                            statistiky.WriteLine("</body></html>");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Too few vehicles on a day, or a failed write, ends the export with a message;
                        // the wait dialog is closed and the plan data reset below as after a finished export.
                        MessageBox.Show(ex.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // Closes the wait dialog only on the export path. When the dialog is
                    // cancelled, the worker was never started.
                    bwPlany.CancelAsync();
                }
            }
            // Runs even when the save dialog is cancelled, so the plan data is reset whether or
            // not anything was exported.
            sbernaMista.RestartDataPlanu();
        }

        /// <summary>
        /// Runs on a worker thread and blocks there until the wait dialog is closed. The click
        /// handlers close it by cancelling the worker, and RunWorkerCompleted closes it again.
        /// </summary>
        private void bwPlany_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The wait dialog is built on the worker thread and given the worker, so it can react
            // to the worker's cancellation.
            barCekej = new pBar(bwPlany);
            // Starts a message loop on this thread that blocks DoWork until the dialog closes.
            // Only then does the worker complete.
            Application.Run(barCekej);
        }

        /// <summary>
        /// Runs after DoWork returns, which happens only once the dialog's message loop has ended.
        /// </summary>
        private void bwPlany_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // barCekej was set in DoWork, so it is not null whenever this handler runs.
            barCekej.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when it exists. The controls themselves are
            // disposed by the base form through its control collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, so the form's window handle and child controls are released even
            // without a designer container.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvPlany = new ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new Button();
            this.btnUloz = new Button();
            this.dtpOD = new DateTimePicker();
            this.dtpDO = new DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPlanuj = new System.Windows.Forms.Button();
            this.cbRadek = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbKM = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPocetVozidel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lvOdpady = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.lvVozidla = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bwPlany = new System.ComponentModel.BackgroundWorker();
            this.pdTisk = new System.Windows.Forms.PrintDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvPlany
            // 
            this.lvPlany.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.lvPlany.FullRowSelect = true;
            this.lvPlany.GridLines = true;
            this.lvPlany.Location = new System.Drawing.Point(12, 18);
            this.lvPlany.MultiSelect = false;
            this.lvPlany.Name = "lvPlany";
            this.lvPlany.Size = new System.Drawing.Size(804, 471);
            this.lvPlany.TabIndex = 3;
            this.lvPlany.UseCompatibleStateImageBehavior = false;
            this.lvPlany.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Datum";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Vozidlo";
            this.columnHeader2.Width = 97;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Trasa";
            this.columnHeader3.Width = 375;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Délka";
            this.columnHeader4.Width = 72;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Čas";
            this.columnHeader5.Width = 62;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Počet sběrných míst";
            this.columnHeader6.Width = 117;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(651, 514);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(127, 93);
            this.btnUloz.Name = "btnUloz";
            this.btnUloz.Size = new System.Drawing.Size(75, 23);
            this.btnUloz.TabIndex = 5;
            this.btnUloz.Text = "Uložení";
            this.btnUloz.UseVisualStyleBackColor = true;
            this.btnUloz.Click += new System.EventHandler(this.btnUloz_Click);
            // 
            // dtpOD
            // 
            this.dtpOD.Location = new System.Drawing.Point(42, 18);
            this.dtpOD.Name = "dtpOD";
            this.dtpOD.Size = new System.Drawing.Size(160, 20);
            this.dtpOD.TabIndex = 8;
            // 
            // dtpDO
            // 
            this.dtpDO.Location = new System.Drawing.Point(42, 44);
            this.dtpDO.Name = "dtpDO";
            this.dtpDO.Size = new System.Drawing.Size(160, 20);
            this.dtpDO.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Od";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Do";
            // 
            // btnPlanuj
            // 
            this.btnPlanuj.Location = new System.Drawing.Point(38, 93);
            this.btnPlanuj.Name = "btnPlanuj";
            this.btnPlanuj.Size = new System.Drawing.Size(75, 23);
            this.btnPlanuj.TabIndex = 12;
            this.btnPlanuj.Text = "Plánuj";
            this.btnPlanuj.UseVisualStyleBackColor = true;
            this.btnPlanuj.Click += new System.EventHandler(this.btnPlanuj_Click);
            // 
            // cbRadek
            // 
            this.cbRadek.AutoSize = true;
            this.cbRadek.Location = new System.Drawing.Point(18, 70);
            this.cbRadek.Name = "cbRadek";
            this.cbRadek.Size = new System.Drawing.Size(95, 17);
            this.cbRadek.TabIndex = 14;
            this.cbRadek.Text = "trasa na řádek";
            this.cbRadek.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPlanuj);
            this.groupBox1.Controls.Add(this.cbRadek);
            this.groupBox1.Controls.Add(this.btnUloz);
            this.groupBox1.Controls.Add(this.dtpOD);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dtpDO);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(242, 132);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nastavení";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbKM);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbPocetVozidel);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.lvOdpady);
            this.groupBox2.Controls.Add(this.lvVozidla);
            this.groupBox2.Location = new System.Drawing.Point(12, 150);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(242, 373);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Statistiky";
            // 
            // tbKM
            // 
            this.tbKM.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbKM.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbKM.Location = new System.Drawing.Point(103, 39);
            this.tbKM.Name = "tbKM";
            this.tbKM.Size = new System.Drawing.Size(71, 13);
            this.tbKM.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Celkem najeto km";
            // 
            // tbPocetVozidel
            // 
            this.tbPocetVozidel.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbPocetVozidel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPocetVozidel.Location = new System.Drawing.Point(83, 16);
            this.tbPocetVozidel.Name = "tbPocetVozidel";
            this.tbPocetVozidel.Size = new System.Drawing.Size(39, 13);
            this.tbPocetVozidel.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Počet vozidel";
            // 
            // lvOdpady
            // 
            this.lvOdpady.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10});
            this.lvOdpady.Location = new System.Drawing.Point(6, 210);
            this.lvOdpady.Name = "lvOdpady";
            this.lvOdpady.Size = new System.Drawing.Size(230, 148);
            this.lvOdpady.TabIndex = 1;
            this.lvOdpady.UseCompatibleStateImageBehavior = false;
            this.lvOdpady.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Typ odpadu";
            this.columnHeader9.Width = 102;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "svezeno celkem";
            this.columnHeader10.Width = 105;
            // 
            // lvVozidla
            // 
            this.lvVozidla.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            this.lvVozidla.Location = new System.Drawing.Point(6, 66);
            this.lvVozidla.Name = "lvVozidla";
            this.lvVozidla.Size = new System.Drawing.Size(230, 138);
            this.lvVozidla.TabIndex = 0;
            this.lvVozidla.UseCompatibleStateImageBehavior = false;
            this.lvVozidla.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Vozidlo";
            this.columnHeader7.Width = 103;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Počet najetých km";
            this.columnHeader8.Width = 116;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lvPlany);
            this.groupBox3.Location = new System.Drawing.Point(260, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(816, 496);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Plány";
            // 
            // bwPlany
            // 
            this.bwPlany.WorkerSupportsCancellation = true;
            this.bwPlany.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPlany_DoWork);
            this.bwPlany.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPlany_RunWorkerCompleted);
            // 
            // pdTisk
            // 
            this.pdTisk.UseEXDialog = true;
            // 
            // Plany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 544);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Name = "Plany";
            this.Text = "Plány";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
