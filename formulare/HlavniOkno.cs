/*
 * Drives the main map window. The map tool picked on the toolbar decides what a left click on the
 * picture box does: zoom, pan, or add, edit or remove a collection point. Each change redraws the
 * map through the Zobrazeni renderer. Planning loads or computes a distance matrix between the
 * collection points and passes it with the point, container and vehicle-type managers to the
 * calculation object; real vehicles are then assigned to the routes, a per-day statistics file is
 * written, and the routes are drawn and listed. The route list in spravaTras is shared state: null
 * means no plan, and any point edit first asks to discard it. Other handlers import and export
 * points as XML, export a day's routes as HTML, sum monthly statistics, show a wait window on a
 * background worker and poll vehicle positions on a timer, while closing saves settings and the
 * matrix and deletes shapefile files in the working directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DiplomovaPrace;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using PrepocetSouradnic;
using SharpMap.Geometries;
using System.Xml;
using System.Xml.Serialization;


//***************************************************************************************
// Hlavní okno nese nejdůležitější a stěžejní kód celé komunikace grafického rozhraní, 
// které je rovněž řešeno zde.

namespace formulare
{
    /// <summary>
    /// Formulář HlavniOkno slouží jako hlavní objekt, skrz který si koncový uživatel ovládá
    /// celou aplikaci. Kromě prezentační vrstvy obsahuje i velké procentuální zastoupení dílčích 
    /// servisních vrstev, které ve většině praktických případů komunikují z databází.
    /// </summary>
    public partial class HlavniOkno : Form
    {
        //******************************************************
        // Globalni promenne
        //******************************************************
        DirectoryInfo cestaKursory = new DirectoryInfo("..\\..\\Cursors");

        //--------------------------------
        private Zobrazeni.IZobrazeni vykresleni;
        //--------------------------------
        private ISpravaSbernychMist spravaSbernychMist;
        //--------------------------------
        private SpravaTypKontejneru spravaKontejneru;
        //--------------------------------
        private SpravaTypuVozidel spravaTypuVozidel;
        //--------------------------------
        private ISpravaVozidel vozidla;
        //--------------------------------
        private DirectoryInfo adresarNastaveni;
        //--------------------------------
        private List<ISpravaTras> spravaTras = null;
        //--------------------------------
        private Algoritmy.ISpravaVypoctu vypocty;
        //--------------------------------
        private double[,] distancniMatice = null;
        // sdruzuje pouzivane prvky
        //--------------------------------
        private DirectoryInfo pracovniAdresar; // pracovni cesta, aktualni
        //--------------------------------
        private DirectoryInfo adresarStatistik = new DirectoryInfo("../../Statistiky");
        //--------------------------------
        pBar barCekej;
        //--------------------------------
        vyberAkce vyber = vyberAkce.plus;

        //--------------------------------
        private Cursor standartniKursor = null;
        //--------------------------------
        List<IVozidlo> kontrolaPohybuVozidel = new List<IVozidlo>();

        // Grafické objekty
        private SharpMap.Geometries.Point zobrazBod;
        //--------------------------------
        Image pomObrazek;
        //--------------------------------
        Point pomBodObrazek;
        //--------------------------------
        Point bodStisku;
        //--------------------------------
        Point actBod;

        //--------------------------------
        /// <summary>
        /// Vrátí délku čáry jako její váhu.
        /// </summary>
        public static double ComputeWeight(GeoAPI.Geometries.ILineString line)
        {
            // The weight is the line length in the units of the line's own coordinates; nothing
            // here scales it to kilometres, unlike the distance matrix, which PrevedNaKM divides
            // by 1000.
            return line.Length;
        }

        //--------------------------
        #region Konstruktor formulare
        //--------------------------
        /// <summary>
        /// Konstruktor formuláře HlavniOkno.
        /// </summary>
        public HlavniOkno()
        {
            // InitializeComponent must run first because every statement below uses
            // designer-created controls, starting with the size of pbMap.
            InitializeComponent();
     
            // Stores the process working directory at start-up; the cursor, settings and
            // statistics folders are relative paths and so resolve against the current directory
            // as well.
            pracovniAdresar = new DirectoryInfo(Directory.GetCurrentDirectory());

            // The renderer is created before anything else touches the map. The map image is built
            // once for the current picture box size, zoomed in one step around the box centre, and
            // then built again so that the shown image reflects the zoom.
            vykresleni = new Zobrazeni.Vykresleni();
            pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
            // Half the width and height give the centre, e.g. a 524 by 694 box zooms around (262,
            // 347); integer division drops the half pixel of odd sizes.
            vykresleni.Priblizeni(new PointF(pbMap.Width / 2, pbMap.Height / 2));
            pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);

            //-------------------------------------------

            adresarNastaveni = new DirectoryInfo("../../Nastaveni");

            // The managers created here are the shared state: the dialogs opened from this form
            // and the route calculation all receive these same instances.
            spravaSbernychMist = new SpravaSbernychMist();

            spravaKontejneru = new SpravaTypKontejneru();
            // Container types and vehicle types are read from their files here and written back in
            // HlavniOkno_FormClosing, so edits made in their dialogs are kept only through a
            // normal close.
            spravaKontejneru.NactiZeSouboru();

            spravaTypuVozidel = new SpravaTypuVozidel();
            spravaTypuVozidel.NactiZeSouboru();
            // Failures in calls on this vehicle manager are the ones that handlers below report
            // through ChybaPripojeniDatabaze.
            vozidla = new SpravaVozidelDB2();

            vypocty = new Algoritmy.SpravaVypocetnichPrvku();

            // NactiDM needs adresarNastaveni, so it can only run after that folder is set above; a
            // missing or malformed file leaves distancniMatice null, and the matrix is then
            // computed on the first planning run.
            NactiDM();

            // The designer already placed the show-all entry at index 0, so vehicle type i lands
            // at combo index i + 1; the handlers below rely on index 0 meaning all routes and on
            // every other item being a TypVozidla.
            for (int i = 0; i < spravaTypuVozidel.Pocet; i++)
                cbTypVozidla.Items.Add(spravaTypuVozidel.DejTypVozidla(i));
          
            // Calling the zoom-in handler directly makes zoom-in the starting tool and loads its
            // cursor; that handler ignores its sender and arguments, so null is passed.
            btnPriblizit_Click(null, null);
        }
        #endregion
        //-----------------------------------
        #region  Graficke a rozsirujici prvky
        
        /// <summary>
        /// pokud nastane nejaka udalost s mysi
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // A positive Delta zooms in and a negative one zooms out around the mouse position; a
            // Delta of exactly zero changes nothing, and each step rebuilds the whole map image.
            if (e.Delta > 0)
            {
                vykresleni.Priblizeni(new PointF(e.X, e.Y));
                pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
            }
            else if (e.Delta < 0)
            {
                vykresleni.Oddaleni(new PointF(e.X, e.Y));
                pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
            }
        }

        //------------------------------------------------
        /// <summary>
        /// prekresleni z pohledu
        /// </summary>
        private void pbMap_Paint(object sender, PaintEventArgs e)
        {
            // Custom painting happens only while a pan drag is in progress, which MouseDown marks
            // by setting zobrazBod and MouseUp ends by clearing it; at other times the picture box
            // shows its Image untouched.
            if (vyber == vyberAkce.posun && zobrazBod != null)
            {
                Graphics g = e.Graphics;
                // Clearing to white first means the strip uncovered by the shifted snapshot shows
                // white instead of the old image underneath.
                g.Clear(Color.White);

                // The snapshot taken in MouseDown is drawn at the offset that MouseMove
                // accumulated, e.g. after dragging 30 pixels right and 10 up it is drawn at (30,
                // -10).
                g.DrawImage(pomObrazek, pomBodObrazek.X, pomBodObrazek.Y);
            }
        }

        //------------------------------------------------
        private void HlavniOkno_Resize(object sender, EventArgs e)
        {
            // Rebuilding for the new size keeps the rendered map matched to pbMap, which is
            // anchored on all four sides and so resizes with the window.
            Prekresli();
        }

        //------------------------------------------------
        /// <summary>
        /// jak bude vypadat cela situece se zobrazovanymi prvky po manipulaci
        /// </summary>
        private void Prekresli()
        {
            // Any exception while building or refreshing the image is swallowed, so a resize or a
            // label toggle never shows an error and the previous image simply stays.
            try
            {
                pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);                
                pbMap.Refresh();
            }
            catch
            {
            }
        }
        #endregion
        #region Správa sběrných míst
        //-------------------------------------
        /// <summary>
        /// zrusi popisky
        /// </summary>
        private void TSMIzrusitPopisky_Click(object sender, EventArgs e)
        {
            // Only the renderer's label setting changes; the map must be rebuilt for the change to
            // appear.
            vykresleni.ZrusPopisky();
            Prekresli();
        }

        //------------------------------------
        /// <summary>
        /// zobrazi popisky
        /// </summary>
        private void TSMIzobrazitPopisky_Click(object sender, EventArgs e)
        {
            // Labels are switched back on in the renderer and the map is rebuilt to show them.
            vykresleni.ZobrazPopisky();
            Prekresli();
        }

        //------------------------------------------------
        /// <summary>
        /// pri stisknuti tlačítka myši, pokud nastane nejaka udalost s mysi
        /// </summary>
        private void pbMap_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Every tool acts only on the left button and only when the renderer has at least
                // one layer, so clicks on an empty map do nothing.
                if (e.Button == MouseButtons.Left && vykresleni.PocetVrstev != 0)
                {
                    // The active tool in vyber selects one branch; the zoom and pan branches
                    // return right after their work.
                    if (vyber == vyberAkce.plus)
                    {
                        vykresleni.Priblizeni(new PointF(e.X, e.Y));
                        pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                        return;
                    }

                    if (vyber == vyberAkce.minus)
                    {
                        vykresleni.Oddaleni(new PointF(e.X, e.Y));
                        pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                        return;
                    }
                    if (vyber == vyberAkce.posun)
                    {
                        // A pan remembers the press position twice: actBod moves with each
                        // MouseMove to measure step deltas, while bodStisku stays fixed so that
                        // MouseUp can compute the total drag.
                        zobrazBod = vykresleni.ImageToWorld(new PointF(e.X, e.Y));
                        actBod = new Point(e.X, e.Y);

                        // The grab cursor is loaded from the cursor folder for the drag and is
                        // replaced by the open hand again in MouseUp.
                        pbMap.Cursor = new Cursor(System.IO.Path.Combine(cestaKursory.FullName, "Pan_Grab.cur"));

                        // The current map image is kept as a snapshot that Paint slides around
                        // during the drag, so no new rendering happens until the button is
                        // released; its offset starts at the origin.
                        pomObrazek = pbMap.Image;
                        pomBodObrazek = new Point(0, 0);

                        bodStisku = new Point(e.X, e.Y);

                        // zobrazBod ends up as the map centre at press time in world coordinates;
                        // MouseUp shifts this centre by the drag, and while it is non-null the
                        // drag painting and movement tracking are active.
                        zobrazBod = new SharpMap.Geometries.Point(vykresleni.StredMapy.X, vykresleni.StredMapy.Y);
                        return;
                    }
                    if (vyber == vyberAkce.pridej)
                    {
                        // The first point ever added is the depot: it is drawn yellow-green
                        // instead of red and the dialog is told so through prvniMisto; the code
                        // elsewhere treats index 0 of the collection-point list as the depot.
                        bool prvniMisto;
                        prvniMisto = spravaSbernychMist.SeznamSbernychMist.Count == 0;

                        // Routes refer to collection points by their index in the list, so adding
                        // a point while a plan exists requires discarding the plan; answering No
                        // leaves everything unchanged.
                        if (spravaTras != null)
                        {
                            if (MessageBox.Show("Přidáním vrcholu se smažou všechny naplánované trasy. Chcete pokrčovat?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                SmazTrasy();
                            }                                
                            else return;
                        }

                        // A new point is opened with -1 as its position, unlike the edit branch,
                        // which passes the index of the point it found.
                        SbernyBod oknoMista = new SbernyBod(spravaSbernychMist, spravaKontejneru, -1, prvniMisto);
                        if (oknoMista.ShowDialog() == DialogResult.OK)
                        {
                            // The click position is converted from image pixels to map coordinates
                            // and then to the NetTopologySuite point type that the renderer's
                            // point methods take.
                            GisSharpBlog.NetTopologySuite.Geometries.Point souradnice = Zobrazeni.Vykresleni.PointSharpMapToNTS(vykresleni.ImageToWorld(new PointF(e.X, e.Y)));
                            Color barva;
                            if (prvniMisto) barva = Color.YellowGreen;
                            else barva = Color.Red;

                            // PridejBod returns the coordinates actually stored for the map point,
                            // and those, not the raw click position, are saved with the collection
                            // point; the map id is the lowercased name, which removal later uses.
                            souradnice = vykresleni.PridejBod(souradnice, oknoMista.Nazev, oknoMista.Nazev.ToLower(), barva, true);

                            ISberneMisto sberneMisto = oknoMista.SberneMisto;
                            sberneMisto.Souradnice = souradnice;
                            spravaSbernychMist.PridejSberneMisto(sberneMisto);
                            pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                            pbMap.Refresh();
                        }
                    }
                    // Editing needs at least one point; the exception is caught below and shown as
                    // a warning.
                    if (vyber == vyberAkce.uprav)
                    {
                        if (spravaSbernychMist.SeznamSbernychMist.Count == 0)
                            throw new ApplicationException("Nejsou zadane zadne sberne stanice");

                        if (spravaTras != null)
                        {
                            if (MessageBox.Show("Úpravou vrcholu se smažou všechny naplánované trasy. Chcete pokrčovat?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                SmazTrasy();
                            }
                            else return;
                        }

                        // dohledání sběrného místa
                        GisSharpBlog.NetTopologySuite.Geometries.Point souradnice = Zobrazeni.Vykresleni.PointSharpMapToNTS(vykresleni.ImageToWorld(new PointF(e.X, e.Y)));
                        int poradi = 0;

                        // NejblizsiBod finds the collection point nearest to the click among all
                        // points from DejBody and reports its list position in poradi; position 0
                        // is the depot, so the dialog opens in depot mode for it.
                        souradnice = vykresleni.NejblizsiBod(souradnice, new GisSharpBlog.NetTopologySuite.Geometries.GeometryCollection(spravaSbernychMist.DejBody()), out poradi);
                        bool prvniMisto;
                        prvniMisto = poradi == 0;

                        SbernyBod oknoMista = new SbernyBod(spravaSbernychMist, spravaKontejneru, poradi, prvniMisto);
                        if (oknoMista.ShowDialog() == DialogResult.OK)
                        {
                            // After the dialog confirms, the manager's settings are saved and the
                            // map rebuilt; this branch calls no renderer point method, so the
                            // point keeps its map position.
                            spravaSbernychMist.UlozitNastaveni();
                            pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                            pbMap.Refresh();
                        }

                    }
                    if (vyber == vyberAkce.odeber)
                    {
                        if (spravaSbernychMist.SeznamSbernychMist.Count == 0)
                            throw new ApplicationException("Nejsou zadane zadne sberne stanice");

                        if (spravaTras != null)
                        {
                            if (MessageBox.Show("Smazáním vrcholu se smažou všechny naplánované trasy. Chcete pokrčovat?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                SmazTrasy();
                            }
                            else return;
                        }

                        // dohledání místa sběru k odebrání
                        GisSharpBlog.NetTopologySuite.Geometries.Point souradnice = Zobrazeni.Vykresleni.PointSharpMapToNTS(vykresleni.ImageToWorld(new PointF(e.X, e.Y)));
                        int poradi = 0;

                        souradnice = vykresleni.NejblizsiBod(souradnice, new GisSharpBlog.NetTopologySuite.Geometries.GeometryCollection(spravaSbernychMist.DejBody()), out poradi);

                        // The depot can be removed only when it is the last point left, e.g. with
                        // three points a click nearest the depot ends in a warning, while a lone
                        // depot is removed.
                        if (poradi == 0 && spravaSbernychMist.SeznamSbernychMist.Count > 1)
                            throw new ApplicationException("Nelze odebrat depo!");

                        // The map point is removed by its lowercased name, the id used when it was
                        // added; the collection entry is then removed through a SberneMisto built
                        // from the nearest point's coordinates.
                        vykresleni.OdeberBod(spravaSbernychMist.SeznamSbernychMist[poradi].Nazev.ToLower()); // odebrani bodu z mapy
                        //odebrani bodu z kolekce
                        spravaSbernychMist.OdeberSberneMisto(new SberneMisto(souradnice));
                        pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                        pbMap.Refresh();
                        return;
                    }

                }
            }
            catch (Exception err)
            {
                // Exceptions from any tool, including the messages thrown above and any from the
                // dialogs, end here as a warning box; steps done before the failure stay done.
                MessageBox.Show(err.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //---------------------------------------------
        /// <summary>
        /// pri pohybu mysi, pokud nastane nejaka udalost s mysi
        /// </summary>
        private void pbMap_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // World coordinates under the cursor are computed on every move for the status
                // bar, even when no drag is active.
                SharpMap.Geometries.Point souradnice = vykresleni.ImageToWorld(new PointF(e.X, e.Y));
                if (e.Button == MouseButtons.Left && vyber == vyberAkce.posun && zobrazBod != null)
                {
                    // Each step since the previous move is added to the snapshot offset, so the
                    // sum equals the whole drag; Invalidate then lets Paint draw the snapshot at
                    // the new offset.
                    pomBodObrazek.X = pomBodObrazek.X + e.X - actBod.X;
                    pomBodObrazek.Y = pomBodObrazek.Y + e.Y - actBod.Y;

                    actBod = new Point(e.X, e.Y);
                    pbMap.Invalidate();
                }

                // The map keeps S-JTSK coordinates with both axes negated and swapped, so map Y
                // gives the S-JTSK x and map X the S-JTSK y, each with its sign flipped back; e.g.
                // the map point (-740000, -1045000) gives x 1045000 and y 740000. The timer
                // handler applies the reverse mapping.
                double x = souradnice.Y * -1;
                double y = souradnice.X * -1;
                double B = 0;
                double L = 0;
                double H = 0;
                // The transformation returns latitude B and longitude L in radians plus a height
                // H, which is not shown; B and L are turned into degrees and then into text with
                // precision argument 3.
                PrepoctySouradnic.SJTSK_WGS84_transformation_XY_BLH(x, y, out B, out L, out H);

                double sirkaStupne = PrepoctySouradnic.RadianyNaStupne(B);
                double delkaStupne = PrepoctySouradnic.RadianyNaStupne(L);

                String sirkaText = PrepoctySouradnic.PrevodNaString2(sirkaStupne, 3);
                String delkaText = PrepoctySouradnic.PrevodNaString2(delkaStupne, 3);

                // The status text puts the latitude first, marked N, and then the longitude,
                // marked E.
                tSSLsouradnice.Text = sirkaText + "''N  " + delkaText + "''E";
            }
            catch (Exception err)
            {
                // An error here opens a message box, and because this runs on every mouse move, a
                // conversion that keeps failing opens one on each move.
                MessageBox.Show(err.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        //---------------------------------------------
        /// <summary>
        /// pri puštění tlačítka myši, pokud nastane nejaka udalost s mysi
        /// </summary>
        private void pbMap_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release with the pan tool finishes a drag.
            if (e.Button == MouseButtons.Left && vykresleni.PocetVrstev != 0)
            {
                if (vyber == vyberAkce.posun)
                {
                    pbMap.Cursor = new Cursor(System.IO.Path.Combine(cestaKursory.FullName, "Pan_Open.cur"));

                    // The total drag is the release position minus the press position, and the map
                    // centre in image pixels moves the opposite way so the content follows the
                    // mouse; e.g. a drag of (30, -10) with the centre at (262, 347) gives image
                    // point (232, 357), which is converted back to world coordinates.
                    PointF posunMysi = new PointF(e.X - bodStisku.X, e.Y - bodStisku.Y);
                    PointF stredObr = vykresleni.WorldToImage(zobrazBod);
                    zobrazBod = vykresleni.ImageToWorld(new PointF(stredObr.X - posunMysi.X, stredObr.Y - posunMysi.Y));

                    // Setting StredMapy recentres the renderer and the image is rebuilt; clearing
                    // zobrazBod stops the drag painting until the next press.
                    vykresleni.StredMapy = zobrazBod;
                    pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                    zobrazBod = null;
                }
            }
        }

        #endregion
        #region Práce s databází typů kontejnerů a dopravních prostředků.
        //-------------------------------------------------------------------
        /// <summary>
        /// Vola metodu pro spravu map 
        /// </summary>
        private void správaMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The map dialog receives the renderer itself, so its layer changes apply directly;
            // the map is redrawn only when the dialog closes with OK.
            SpravaMap mapy = new SpravaMap(vykresleni);

            if (mapy.ShowDialog() == DialogResult.OK)
                Prekresli();
        }
        #region rozdělání nad pbMapa poskytující GUI
        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void btnPriblizit_Click(object sender, EventArgs e)
        {
            // Each tool button only sets vyber and the cursor, while the behaviour lives in
            // pbMap_MouseDown; cursor files are read from cestaKursory every time a tool is
            // chosen.
            vyber = vyberAkce.plus;
            pbMap.Cursor = new Cursor(System.IO.Path.Combine(cestaKursory.FullName, "zoom_in.cur"));
        }
        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void btnOddalit_Click(object sender, EventArgs e)
        {
            vyber = vyberAkce.minus;
            pbMap.Cursor = new Cursor(System.IO.Path.Combine(cestaKursory.FullName, "zoom_out.cur"));
        }
        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void btnPridej_Click(object sender, EventArgs e)
        {
            // The three point-editing tools assign standartniKursor instead of loading a cursor
            // file.
            vyber = vyberAkce.pridej;
            pbMap.Cursor = standartniKursor;
        }
        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            vyber = vyberAkce.odeber;
            pbMap.Cursor = standartniKursor;
        }

        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void btnUprav_Click(object sender, EventArgs e)
        {
            vyber = vyberAkce.uprav;
            pbMap.Cursor = standartniKursor;
        }

        //--------------------------------------------------
        /// <summary>
        /// toolstrip tlacitko 
        /// </summary>
        private void btnPosun_Click(object sender, EventArgs e)
        {
            // Pan starts with the open-hand cursor, which MouseDown swaps for the grab cursor
            // during a drag.
            vyber = vyberAkce.posun;
            pbMap.Cursor = new Cursor(System.IO.Path.Combine(cestaKursory.FullName, "Pan_Open.cur"));
            // obrazek Pan - kurzor drag
        }

        //--------------------------------------------------
        /// <summary>
        /// zavření okna
        /// </summary>
        private void HlavniOkno_FormClosed(object sender, FormClosedEventArgs e)
        {
            // uklid runs after the window has closed, so it follows the saving done in
            // HlavniOkno_FormClosing.
            uklid();
        }

        #endregion
        #region Statistiky
        //-------------------------------------------------------
        /// <summary>
        /// Nacte DM, ktera je pro routovaci aplikace nutna jako priorita.
        /// Nacitaji se hodnoty do matice z binarniho souboru.
        /// </summary>
        private void NactiDM()
        {
            // The file holds a 32-bit row count, a 32-bit column count and then rows × columns
            // doubles in row order, the same layout that UlozDM writes.
            String souborDM = "DistancniMatice.bin";

            if (File.Exists(adresarNastaveni.FullName + "/" + souborDM))
            {
                using (BinaryReader cteni = new BinaryReader(new FileStream(adresarNastaveni.FullName + "/" + souborDM, FileMode.Open)))
                {
                    // A file shorter than the two header integers is ignored, which leaves
                    // distancniMatice null.
                    if (cteni.BaseStream.Length < 2 * sizeof(int))
                        return;
                    int radky = cteni.ReadInt32();
                    int sloupce = cteni.ReadInt32();
                    // Negative sizes, or a body length other than rows × columns × 8 bytes, reject
                    // the file; e.g. a 3 × 3 matrix must be 8 + 72 = 80 bytes long. The long cast
                    // keeps the product from overflowing int for large headers.
                    if (radky < 0 || sloupce < 0 || (long)radky * sloupce * sizeof(double) != cteni.BaseStream.Length - 2 * sizeof(int))
                        return;

                    // Values are read row by row and used as stored, without PrevedNaKM, because
                    // UlozDM writes the matrix after that conversion has already been applied.
                    distancniMatice = new double[radky, sloupce];
                    for (int i = 0; i < radky; i++)
                        for (int j = 0; j < sloupce; j++)
                            distancniMatice[i, j] = cteni.ReadDouble();
                }
            }

        }

        //--------------------------------------------------------
        /// <summary>
        /// Ulozi DM do souboru, pokud odpovida poctu sbernych mist, jinak soubor smaze.
        /// </summary>
        private void UlozDM()
        {
            // Nothing is written while no matrix exists, and any earlier file stays as it is.
            if (distancniMatice != null)
            {
                String souborDM = adresarNastaveni.FullName + "/DistancniMatice.bin";
                // A matrix whose row count differs from the current number of collection points
                // would be computed again by NacteniDM anyway, so the file is deleted instead;
                // e.g. a 5-row matrix with 6 points removes it.
                if (distancniMatice.GetLength(0) != spravaSbernychMist.SeznamSbernychMist.Count)
                {
                    if (File.Exists(souborDM))
                    {
                        File.Delete(souborDM);
                    }
                    return;
                }

                // FileMode.Create overwrites any earlier file; the header and the row-major values
                // match what NactiDM expects.
                using (BinaryWriter zapis = new BinaryWriter(new FileStream(souborDM, FileMode.Create)))
                {
                    zapis.Write(distancniMatice.GetLength(0));
                    zapis.Write(distancniMatice.GetLength(1));
                    for (int i = 0; i < distancniMatice.GetLength(0); i++)
                        for (int j = 0; j < distancniMatice.GetLength(1); j++)
                            zapis.Write(distancniMatice[i, j]);
                }
            }
        }

        //-------------------------------------------------------
        /// <summary>
        /// Spočte s měřítkem 1:1000 přepočet na Kilometry.
        /// </summary>
        private void PrevedNaKM()
        {
            // Divides every entry by 1000, e.g. 2500 becomes 2.5; it must run exactly once per
            // freshly computed matrix, since a second call would shrink the values again.
            for (int i = 0; i < distancniMatice.GetLength(0); i++)
                for (int j = 0; j < distancniMatice.GetLength(1); j++)
                    distancniMatice[i, j] = distancniMatice[i, j] / 1000;
        }

        //-------------------------------------------------------
        /// <summary>
        /// Nacteni DM - pokud rozmery vyhoveji, je pouzita znovu,
        /// jinak se data spocti a prelozi do KM.
        /// </summary>
        private void NacteniDM()
        {
            // pokud nactena distancni matice neodpovida poctu sbernych mist, je zapotřebí provést vypočet
            if (distancniMatice == null || distancniMatice.GetLength(0) != spravaSbernychMist.SeznamSbernychMist.Count)
            {
                // A matrix is reused only when it exists and its row count equals the number of
                // collection points; otherwise the renderer computes the distances between the
                // points and they are converted to kilometres. A change in the point count
                // therefore forces a new matrix, but moving a point without changing the count
                // does not.
                distancniMatice = vykresleni.DejDistancniMaticiBodu(spravaSbernychMist);
                PrevedNaKM();
            }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// Ulozeni statistik tras pro zadane datum do souboru.
        /// </summary>
        /// <param name="trasy">aktualni trasy</param>
        /// <param name="datum"> zadane datum pozadavku - pro kalendar</param>
        private void UlozStatistiky(List<ISpravaTras> trasy, DateTime datum)
        {
            // The name is the day without a leading zero, the two-digit month and the four-digit
            // year joined by underscores, plus .txt; button2_Click finds a month's files by the
            // underscore and month part.
            String nazevSouboru = datum.ToString("d_MM_yyyy");

            // StreamWriter creates or overwrites the file, so planning the same day again replaces
            // its statistics.
            using (TextWriter tw = new StreamWriter(adresarStatistik.FullName + "/" + nazevSouboru + ".txt"))
            {
                // Layout: the number of route managers, then per manager its route count, then per
                // route the vehicle name, kilometres, stop count and number of container types,
                // followed by a name line and an Obsah line for each type. NactiStatistiky reads
                // exactly this order, so the two methods must change together.
                tw.WriteLine(trasy.Count.ToString());
                for (int i = 0; i < trasy.Count; i++)
                {
                    tw.WriteLine(trasy[i].PocetTras.ToString());
                    for (int j = 0; j < trasy[i].PocetTras; j++)
                    {
                        // Every route needs a vehicle here, which PriradTrasy supplies just before
                        // this call.
                        tw.WriteLine(trasy[i].VratTrasu(j).Vozidlo.Nazev);
                        // Kilometres come from the matrix already converted to kilometres and are
                        // written in the current culture's number format, which double.Parse in
                        // NactiStatistiky also uses.
                        tw.WriteLine(vypocty.SpocitejKM(trasy[i].DejTrasu(j), distancniMatice));
                        tw.WriteLine(trasy[i].VratTrasu(j).SeznamVrcholu.Count);
                        tw.WriteLine(trasy[i].VratTrasu(j).Vozidlo.TypVozu.TypKont.Count); // nutne nadefinovani vozidla a jeho container
                        for (int k = 0; k < trasy[i].VratTrasu(j).Vozidlo.TypVozu.TypKont.Count; k++)
                        {
                            tw.WriteLine(trasy[i].VratTrasu(j).Vozidlo.TypVozu.TypKont[k].Nazev);
                            tw.WriteLine(trasy[i].VratTrasu(j).Vozidlo.TypVozu.TypKont[k].Obsah.ToString());
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------------
        /// <summary>
        /// Nacteni statistiky ze souboru a pricteni najetych km a svezeneho odpadu
        /// do slovniku.
        /// </summary>
        /// <param name="poctyKM">poet najetych km podle jednotlivych trasi</param>
        /// <param name="poctySvezenehoOdpadu"> poet svezeneho odpadu</param>
        /// <param name="nazevSouboru">soubor se statystikou</param>
        private void NactiStatistiky(ref Dictionary<String, double> poctyKM, ref Dictionary<String, double> poctySvezenehoOdpadu, String nazevSouboru)
        {
            // Null dictionaries are created here so that the first file starts the totals; the ref
            // parameters hand the new instances back, so one pair collects totals across all files
            // of a month.
            if(poctyKM == null)
            {
                poctyKM = new Dictionary<string, double>();
            }

            if(poctySvezenehoOdpadu == null)
            {
                poctySvezenehoOdpadu = new Dictionary<string, double>();
            }

            using (TextReader tr = new StreamReader(nazevSouboru))
            {
                // int.Parse and double.Parse throw on a malformed or truncated file, which
                // button2_Click reports as a file reading error.
                int pocetVozidel = int.Parse(tr.ReadLine());
                for (int i = 0; i < pocetVozidel; i++)
                {
                    int pocetTras = int.Parse(tr.ReadLine());
                    for (int j = 0; j < pocetTras; j++)
                    {
                        String vozidlo = tr.ReadLine();
                        double pocetKM = double.Parse(tr.ReadLine());
                        // Kilometres are summed per vehicle name, e.g. 12.5 and 7.5 from two files
                        // give 20 for that vehicle.
                        if (poctyKM.ContainsKey(vozidlo))
                        {
                            poctyKM[vozidlo] = poctyKM[vozidlo] + pocetKM;
                        }
                        else
                        {
                            poctyKM.Add(vozidlo, pocetKM);
                        }

                        // The stop count multiplies each container type's Obsah: 4 stops with
                        // Obsah 1.5 add 6 to that type's total, summed across routes and files.
                        int pocetMist = int.Parse( tr.ReadLine());
                        int pocetTypu = int.Parse(tr.ReadLine());
                        for(int k = 0; k < pocetTypu; k++)
                        {
                            String typOdpadu = tr.ReadLine();
                            double obsah = double.Parse(tr.ReadLine());
                            if (poctySvezenehoOdpadu.ContainsKey(typOdpadu))
                            {
                                poctySvezenehoOdpadu[typOdpadu] = poctySvezenehoOdpadu[typOdpadu] + (pocetMist * obsah);
                            }
                            else
                            {
                                poctySvezenehoOdpadu.Add(typOdpadu, (pocetMist * obsah));
                            }

                        }
                    }
                }
            }
        }
        #endregion
      
        //---------------------
        /// <summary>
        /// Spočte a zobrazí trasy pro zadané datum.
        /// </summary>
        /// <param name="datum">datum podle prirazeneho kalendare DateTimePicker.value</param>
        private void Spocitej(DateTime datum)
        {
            // Planning runs in a fixed order: wait window, distance matrix, removal of drawn
            // routes, calculation, vehicle assignment and statistics, drawing and list filling,
            // and finally the wait window signal and redraw.
            try
            {                
                //------------------------------------------
                // 0.) Zobrazi barCekej
                if (!bwForm.IsBusy) bwForm.RunWorkerAsync();
                
                //------------------------------------------
                // 1.) Nacteni distancni matice.
                NacteniDM();
                
                //------------------------------------------
                // 2.) Odeber vykreslene trasy
                OdeberCary();

                //------------------------------------------
                // 3.) Vypočet podle dne - pokud je vyzadovan dnešní den, je proved v přímém modu.
                // 
                if (datum.Date == DateTime.Today.Date)
                {
                    // For today's date the calculation is first tried with false as the last
                    // argument and is repeated with true only when that call returns false; any
                    // other date goes straight to the call with true.
                    if(!vypocty.RozdelVypocet(spravaSbernychMist, distancniMatice, spravaKontejneru, spravaTypuVozidel, datum, false))
                    {
                        vypocty.RozdelVypocet(spravaSbernychMist, distancniMatice, spravaKontejneru, spravaTypuVozidel, datum, true);
                    }
                }
                else
                {
                    vypocty.RozdelVypocet(spravaSbernychMist, distancniMatice, spravaKontejneru, spravaTypuVozidel, datum, true);
                }
                // The returned list replaces any earlier plan; from here spravaTras is non-null,
                // so later point edits ask before discarding it.
                spravaTras = vypocty.SpocitejTrasy();

                // 4.) Priraď vozidla ke správcům tras a zobraz vše.
                if (vozidla != null)
                {
                    //Prirazeni vozidel k trasam.
                    PriradTrasy();
                    //Zapis do statistik, pokud prirazeni, probehlo uspesne.
                    UlozStatistiky(spravaTras, datum);
                }


                // The display depends on the combo: index 0 is the show-all entry and a TypVozidla
                // item shows only that type's routes. With nothing selected, SelectedIndex is -1
                // and SelectedItem is null, which also shows every route.
                DiplomovaPrace.TypVozidla tv;
                int pocet;
                //zobrazit trasy s vozidly nebo bez
                if (cbTypVozidla.SelectedIndex == 0)
                {
                    // Zobrazeni vsech tras - vyber prazdny - vsechny typy
                    pocet = ZobrazVsechnyTrasy();
                    // Zobrazeni trasy v detailu
                    NaplnListView();
                }
                else
                {
                    // Every item other than index 0 is a TypVozidla added in the constructor, so
                    // the cast holds.
                    tv = (TypVozidla)cbTypVozidla.SelectedItem;
                    
                    if (tv == null)
                    {
                        // zobrazeni vsech tras
                        pocet = ZobrazVsechnyTrasy();
                        // zobrazeni trasy v detailu
                        NaplnListView();
                    }
                    else
                    {
                        // zjisti co se zobrazuje a odeber
                        for (int i = 0; i < spravaTras.Count; i++)
                        {
                            // Before the chosen type is drawn, the drawn routes of every other
                            // manager are removed and marked hidden, so the Zobrazena flags match
                            // what is on the map.
                            if (!spravaTras[i].Vozidlo.Equals(tv))
                            {
                                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                                {
                                    if (spravaTras[i].VratTrasu(j).Zobrazena)
                                    {
                                        vykresleni.OdeberCaru(spravaTras[i].VratTrasu(j).Nazev.ToLower());
                                        spravaTras[i].VratTrasu(j).Zobrazena = false;
                                    }
                                }
                            }
                        }
                        List<IVozidlo> vozs = vozidla.DejVozidla(tv);
                        // zobraz tuto trasu
                        pocet = ZobrazTrasyTypuVozidla(tv);
                        // The lists show only the routes whose assigned vehicle has the chosen
                        // type.
                        NaplnListView(tv);
                    }
                }

                // The label shows how many routes were drawn, as counted by the display method;
                // RestartDataPlanu is then called on the collection-point manager after each
                // completed plan.
                lPocet.Text = pocet.ToString();
                spravaSbernychMist.RestartDataPlanu();

                //Ukonceni dialogu
                bwForm.CancelAsync();
                // CancelAsync only sets the worker's CancellationPending flag; the wait window,
                // which got bwForm in its constructor, is the side that can react to it. The map
                // is rebuilt so that the new route layers appear.
                Prekresli();
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                // On a database error, as on any other error, the wait window is signalled and
                // both lists are emptied so no half-filled result remains; spravaTras keeps
                // whatever it was given before the failure.
                bwForm.CancelAsync();
                lvTrasy.Items.Clear();
                lvInfo.Items.Clear();
                ChybaPripojeniDatabaze();
            }
            catch (Exception err)
            {
                bwForm.CancelAsync();
                lvTrasy.Items.Clear();
                lvInfo.Items.Clear();
                MessageBox.Show(err.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //-----------
        private void btSpocitej_Click(object sender, EventArgs e)
        {
            // Focus is moved back to pbMap after the click, as most handlers in this form do.
            Spocitej(dtpDatum.Value);
            pbMap.Focus();
        }

        //------------
        private void PriradTrasy()
        {
            // For each manager, the vehicles matching its Vozidlo are fetched and route j gets
            // vehicle j in list order. E.g. 3 routes with 2 vehicles throw before any route of
            // that manager changes, while earlier managers keep their assignments; 2 routes with 3
            // vehicles leave the third vehicle unassigned.
            List<IVozidlo> vozs = new List<IVozidlo>();
            for (int i = 0; i < spravaTras.Count; i++)
            {
                // jednotlive soubody
                vozs = vozidla.DejVozidla(spravaTras[i].Vozidlo);
                if (vozs.Count < spravaTras[i].PocetTras)
                {
                    throw new ApplicationException("Vozidel je malo");
                }

                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                {
                    spravaTras[i].VratTrasu(j).Vozidlo = vozs[j]; // prirazeni vozidla do trasy
                }
            }
        }
        #endregion
        #region Pomocné metody jako smaž trasu atd . . . 

        //-------------------
        /// <summary>
        /// Smaze vsechny spoctene trasy
        /// </summary>
        private void SmazTrasy()
        {
            // Callers check spravaTras first; the exception covers a direct call made without a
            // computed plan.
            if (spravaTras == null)
                throw new ApplicationException("Trasy jeste nebyly spocteny.");

            OdeberCary();

            // Besides removing the drawn lines, the saved route settings file is deleted, the
            // collection-point manager's one-day selection data is reset and the calculation's
            // selection date moves back one day; přidejVozidloToolStripMenuItem_Click performs the
            // same three steps.
            string cestaBin = adresarNastaveni.FullName + "/nastaveniTras.bin";

            if (File.Exists(cestaBin))
                File.Delete(cestaBin);

            spravaSbernychMist.RestartDataVyberuJedenDen();
            vypocty.DatumVyberu = vypocty.DatumVyberu.AddDays(-1);

            // Clearing spravaTras records that no plan exists, so the next point edit does not ask
            // again.
            spravaTras = null;
        }

        //-------------
        private void OdeberCary()
        {
            // Without a plan there are no route lines to remove.
            if (spravaTras == null)
                return;

            for (int i = 0; i < spravaTras.Count; i++)
            {
                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                {
                    // Only routes flagged Zobrazena have a line layer; the flag is reset so a
                    // second call does nothing, and the layer is looked up by the route's name in
                    // lowercase.
                    if (spravaTras[i].VratTrasu(j).Zobrazena)
                    {
                        vykresleni.OdeberCaru(spravaTras[i].VratTrasu(j).Nazev.ToLower());
                        spravaTras[i].VratTrasu(j).Zobrazena = false;
                    }
                }
            }
        }

        //-------------
        private String PrepoctiCas(double cas)
        {
            // Converts fractional hours to "h:mm", e.g. 2.5 gives "2:30" and 1.25 gives "1:15".
            // Whole minutes are rounded first, so 1.999 gives "2:00", not "1:60".
            double minutCelkem = Math.Round(cas * 60);
            double hodiny = Math.Floor(minutCelkem / 60);
            double minuty = minutCelkem - hodiny * 60;
            // The format pads the minutes to two digits, e.g. 2.0833 hours is 124.998 minutes,
            // which rounds to 125 and gives 2:05.
            return string.Format("{0}:{1:00.}", hodiny, minuty);
        }

        #endregion
        #region Metody pro zobrazování pomocí ListView - vypisy, procentuální vyplnění,
        //------------------
        /// <summary>
        /// Zobrazi toto hlaviciku tras typu tv
        /// </summary>
        /// <param name="tv"></param>
        /// <returns></returns>
        private void NaplnListView(TypVozidla tv)
        {
            // Both lists are rebuilt from scratch: lvInfo gets one summary row per shown route and
            // lvTrasy a block of rows per route.
            lvInfo.Items.Clear();
            lvTrasy.Items.Clear();

            ListViewItem it = null;
            ListViewItem it2 = null;

            for (int i = 0; i < spravaTras.Count; i++)
            {
                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                {
                    // Routes without an assigned vehicle are skipped, and a route is shown only
                    // when its vehicle's TypVozu equals the chosen type.
                    if (spravaTras[i].VratTrasu(j).Vozidlo != null && spravaTras[i].VratTrasu(j).Vozidlo.TypVozu.Equals(tv))
                    {
                        // A block starts with a black row with white text holding the vehicle name
                        // and the first stop; each later stop gets a row with an empty first cell
                        // in the route's colour. E.g. vertices [0, 4, 7] give a header row for
                        // point 0 and two coloured rows for points 4 and 7.
                        it = new ListViewItem(spravaTras[i].VratTrasu(j).Vozidlo.Nazev);
                        it.ForeColor = Color.White;
                        it.BackColor = Color.Black;
                        // SeznamVrcholu holds indexes into SeznamSbernychMist, so the
                        // collection-point list must not have changed since the routes were
                        // computed, which is why every point edit discards the plan.
                        it.SubItems.Add(spravaSbernychMist.SeznamSbernychMist[spravaTras[i].VratTrasu(j).SeznamVrcholu[0]].Nazev);
                        lvTrasy.Items.Add(it);

                        it2 = new ListViewItem(spravaTras[i].VratTrasu(j).Vozidlo.Nazev);
                        // The summary row holds the kilometres rounded to two decimals, the
                        // driving time as h:mm from PrepoctiCas and the number of route vertices.
                        double km = vypocty.SpocitejKM(spravaTras[i].DejTrasu(j), distancniMatice);
                        it2.SubItems.Add(Math.Round(km, 2) + " km");
                        it2.SubItems.Add(PrepoctiCas(spravaTras[i].VratTrasu(j).DobaJizdy));
                        it2.SubItems.Add(spravaTras[i].VratTrasu(j).SeznamVrcholu.Count.ToString());
                        lvInfo.Items.Add(it2);

                        for (int k = 1; k < spravaTras[i].VratTrasu(j).SeznamVrcholu.Count; k++)
                        {
                            it = new ListViewItem("");
                            it.BackColor = spravaTras[i].VratTrasu(j).Barva;
                            it.SubItems.Add(spravaSbernychMist.SeznamSbernychMist[spravaTras[i].VratTrasu(j).SeznamVrcholu[k]].Nazev);
                            lvTrasy.Items.Add(it);
                        }
                    }
                }
            }
        }

        //------------------
        /// <summary>
        /// Zobrazi tyto listView bez rozliseni
        /// </summary>
        private void NaplnListView()
        {
            lvTrasy.Items.Clear();
            lvInfo.Items.Clear();

            ListViewItem it = null;
            ListViewItem it2 = null;

            // Unlike the filtered version, this one returns early when no plan exists, after the
            // lists have been cleared.
            if (spravaTras == null) return;
            for (int i = 0; i < spravaTras.Count; i++)
            {
                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                {
                    // Every route with an assigned vehicle is listed, whatever its type, with the
                    // same header, stop and summary rows as the filtered version.
                    if (spravaTras[i].VratTrasu(j).Vozidlo != null)
                    {
                        it = new ListViewItem(spravaTras[i].VratTrasu(j).Vozidlo.Nazev);
                        it2 = new ListViewItem(spravaTras[i].VratTrasu(j).Vozidlo.Nazev);
                        it.BackColor = Color.Black;
                        it.ForeColor = Color.White;
                        double km = vypocty.SpocitejKM(spravaTras[i].DejTrasu(j), distancniMatice);

                        it2.SubItems.Add(Math.Round(km, 2) + " km");
                        it2.SubItems.Add(PrepoctiCas(spravaTras[i].VratTrasu(j).DobaJizdy));
                        it2.SubItems.Add(spravaTras[i].VratTrasu(j).SeznamVrcholu.Count.ToString());

                        it.SubItems.Add(spravaSbernychMist.SeznamSbernychMist[spravaTras[i].VratTrasu(j).SeznamVrcholu[0]].Nazev);
                        lvTrasy.Items.Add(it);

                        lvInfo.Items.Add(it2);

                        for (int k = 1; k < spravaTras[i].VratTrasu(j).SeznamVrcholu.Count; k++)
                        {
                            it = new ListViewItem("");
                            it.BackColor = spravaTras[i].VratTrasu(j).Barva;
                            it.SubItems.Add(spravaSbernychMist.SeznamSbernychMist[spravaTras[i].VratTrasu(j).SeznamVrcholu[k]].Nazev);
                            lvTrasy.Items.Add(it);
                        }
                    }
                }
            }
        }
        #endregion
        #region Metody pro propojení vykreslovací aplikace
        //----------------------
        /// <summary>
        /// Vykresli trasu z depa pres zadana sberna mista zpet do depa.
        /// </summary>
        private void ZobrazTrasu(int[] trasa, String nazevVrstvy, Color barva, int tloustkaCary)
        {
            // The point array has two more slots than the route, because the depot, collection
            // point 0, is added at both ends; e.g. route [4, 7] becomes depot, point 4, point 7,
            // depot.
            GisSharpBlog.NetTopologySuite.Geometries.Point[] body = new GisSharpBlog.NetTopologySuite.Geometries.Point[trasa.Length + 2];
            // depo je vzdy nultym prvkem
            body[0] = new GisSharpBlog.NetTopologySuite.Geometries.Point(spravaSbernychMist.SeznamSbernychMist[0].Souradnice.X, spravaSbernychMist.SeznamSbernychMist[0].Souradnice.Y);
            for (int i = 0; i < trasa.Length; i++)
            {
                body[i + 1] = new GisSharpBlog.NetTopologySuite.Geometries.Point(spravaSbernychMist.SeznamSbernychMist[trasa[i]].Souradnice.X, spravaSbernychMist.SeznamSbernychMist[trasa[i]].Souradnice.Y);
            }
            body[trasa.Length + 1] = new GisSharpBlog.NetTopologySuite.Geometries.Point(spravaSbernychMist.SeznamSbernychMist[0].Souradnice.X, spravaSbernychMist.SeznamSbernychMist[0].Souradnice.Y);
            // The line is added as its own renderer layer named nazevVrstvy with the given colour
            // and width; the third argument is passed as a fixed text.
            vykresleni.PridejCaru(nazevVrstvy, body, "zatimNevim", barva, tloustkaCary);
        }

        //----------------------------
        /// <summary>
        /// pod poskytuje zobrazeni trasy pro vozidlo podle jeho typu, jinak nezobrazuje
        /// </summary>
        private int ZobrazTrasyTypuVozidla(TypVozidla tv)
        {
            // Returns how many routes were drawn; each drawn route is named and flagged so that
            // OdeberCary can later remove its layer.
            String nazev = "";
            int pocet = 0;

            for (int i = 0; i < spravaTras.Count; i++)
            {
                // Only managers whose Vozidlo equals the chosen type are drawn; the callers remove
                // the other managers' lines beforehand.
                if (spravaTras[i].Vozidlo.Equals(tv))
                {
                    for (int j = 0; j < spravaTras[i].PocetTras; j++)
                    {
                        // Names combine the manager and route indexes, e.g. manager 1, route 2
                        // gives Trasa1_2, so each name occurs once within a plan.
                        nazev = "Trasa" + i + "_" + j;
                        spravaTras[i].VratTrasu(j).Nazev = nazev;
                        spravaTras[i].VratTrasu(j).Zobrazena = true;
                        pocet++;
                        ZobrazTrasu(spravaTras[i].DejTrasu(j), spravaTras[i].VratTrasu(j).Nazev, spravaTras[i].VratTrasu(j).Barva, 6); // predavani trasy, 2.) nazev, 3.) barva, 4.) tloušťka čáry
                    }
                }
            }
            return pocet;
        }

        //----------------------
        /// <summary>
        /// Bez rozliseni vykresleni podle typu vypocte cesty
        /// </summary>
        private int ZobrazVsechnyTrasy()
        {
            // Draws every route of every manager with a line width of 6 and returns the total,
            // e.g. managers with 2 and 3 routes give 5.
            String nazev;
            int pocet = 0;
            int tloustkaCary = 6;

            for (int i = 0; i < spravaTras.Count; i++)
            {
                for (int j = 0; j < spravaTras[i].PocetTras; j++)
                {
                    nazev = "Trasa" + i + "_" + j;
                    spravaTras[i].VratTrasu(j).Nazev = nazev;
                    spravaTras[i].VratTrasu(j).Zobrazena = true;
                    ZobrazTrasu(spravaTras[i].DejTrasu(j), nazev, spravaTras[i].VratTrasu(j).Barva, tloustkaCary); // predavani trasy, 2.) nazev, 3.) barva, 4.) tloušťka čáry
                    pocet++;
                }

            }
            return pocet;
        }


        //--------------------------
        /// <summary>
        /// Okno pro spravu typu kontejneru
        /// </summary>
        private void přidejTypKontejneruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The container-type dialog receives the container, vehicle-type, vehicle and
            // collection-point managers; its result is not examined and nothing is redrawn.
            TypKontejneruForm typKont = new TypKontejneruForm(spravaKontejneru, spravaTypuVozidel, vozidla, spravaSbernychMist);

            typKont.ShowDialog();
        }

        //--------------------------------
        /// <summary>
        /// Okno pro spravu vozidel
        /// </summary>
        private void přidejVozidloToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A fleet cannot be built without vehicle types, so the dialog does not open and a
                // message is shown when none exist.
                if (spravaTypuVozidel.Pocet == 0)
                {
                    throw new ApplicationException("Nemáte nadefinovaná žádná vozidla. Nepůjde vytvořit vozový park. Nejprve zadejte typy vozidel.");
                }

                // The vehicle dialog also gets the current plan, which may be null, and the
                // renderer.
                SpravaVozidelForm oknoVozidel = new SpravaVozidelForm(vozidla, spravaKontejneru, spravaTypuVozidel, spravaTras, vykresleni);

                if (oknoVozidel.ShowDialog() == DialogResult.OK)
                {
                    // With no plan held, the saved route settings are invalidated as in SmazTrasy,
                    // without removing lines because no plan means no drawn routes; when a plan
                    // exists, nothing is reset here.
                    if (spravaTras == null)
                    {
                        string cestaBin = adresarNastaveni.FullName + "/nastaveniTras.bin";

                        if (File.Exists(cestaBin))
                            File.Delete(cestaBin);

                        spravaSbernychMist.RestartDataVyberuJedenDen();
                        vypocty.DatumVyberu = vypocty.DatumVyberu.AddDays(-1);
                    }

                    // The tracking list is reloaded so that added or removed vehicles appear with
                    // matching row indexes.
                    NacteniSeznamuVozidel();
                }
            }
            catch (ApplicationException err)
            {
                // An ApplicationException shows its own text, and any other exception is reported
                // as a database connection failure.
                MessageBox.Show(err.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception)
            {
                ChybaPripojeniDatabaze();
            }
        }

        //----------------------------
        /// <summary>
        /// ulozeni nastaveni do souboru
        /// </summary>
        private void HlavniOkno_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving happens while the close is in progress; an exception shows a message but does
            // not set Cancel, so the window still closes and the steps after the failing one are
            // skipped.
            try
            {
                // Uložení nastavení typů kontejnerů a vozidel do souboru
                spravaKontejneru.UlozDoSouboru();
                spravaTypuVozidel.UlozDoSouboru();
                // Route lines are removed before closing, and UlozDM then keeps the matrix file
                // only if it still fits the number of collection points.
                OdeberCary();
                UlozDM();
            }
            catch (Exception chyb)
            {
                MessageBox.Show(chyb.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //-----------------------------------
        /// <summary>
        /// Okno, kde lze spravovat typy vozidel
        /// </summary>
        private void správaTypůVozidelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The vehicle-type dialog works on the shared managers directly; its result is not
            // used.
            SpravaTypVozidelForm typVozidla = new SpravaTypVozidelForm(spravaTypuVozidel, spravaKontejneru, vozidla);
            if (typVozidla.ShowDialog() == DialogResult.OK)
            {
            }
        }

        //--------------------------------
        private void cbTypVozidla_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Changing the vehicle-type filter redraws and relists the current plan without
            // computing it again.
            try
            {
                int vs = 0;
                int pop = 0;
                /* pBar */
                if (!bwForm.IsBusy) bwForm.RunWorkerAsync();
                /* pBar */
                if (spravaTras == null)
                {
                    // With no plan, or with a plan without routes, the selection is cleared and a
                    // message is shown instead of a display.
                    cbTypVozidla.SelectedItem = null;
                    throw new ApplicationException("Trasy jeste nebyly spocteny.");
                }
                if (spravaTras.Count == 0)
                {
                    // pokud neexistuje
                    cbTypVozidla.SelectedItem = null;
                    throw new ApplicationException("Pro tento den nejsou naplánovan žádné trasy");
                }
                // Index 0 draws and lists all routes; any other item first removes the lines of
                // the other types' managers, then draws and lists only the chosen type.
                if (cbTypVozidla.SelectedIndex == 0)
                {
                    vs = ZobrazVsechnyTrasy();
                    NaplnListView();
                    pop = vozidla.PocetVozidel;
                }
                else
                {
                    TypVozidla tv = (TypVozidla)cbTypVozidla.SelectedItem;

                    for (int i = 0; i < spravaTras.Count; i++)
                    {
                        if (!spravaTras[i].Vozidlo.Equals(tv))
                        {
                            for (int j = 0; j < spravaTras[i].PocetTras; j++)
                            {
                                if (spravaTras[i].VratTrasu(j).Zobrazena)
                                {
                                    vykresleni.OdeberCaru(spravaTras[i].VratTrasu(j).Nazev.ToLower());
                                    spravaTras[i].VratTrasu(j).Zobrazena = false;
                                }
                            }
                        }
                    }
                    List<IVozidlo> vozs = vozidla.DejVozidla(tv);
                    pop = vozs.Count;
                    vs = ZobrazTrasyTypuVozidla(tv);
                    NaplnListView(tv);
                }

                // The wait window is signalled and the map rebuilt in both branches, and the
                // finally block returns focus to the map even after an error.
                bwForm.CancelAsync();

                pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                pbMap.Refresh();
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                bwForm.CancelAsync();
                ChybaPripojeniDatabaze();
            }
            catch (Exception er)
            {
                bwForm.CancelAsync();
                MessageBox.Show(er.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                pbMap.Focus();
            }
        }

        //------------------------------------
        /// <summary>
        /// Výpočet plánu podle zvolených parametrů.
        /// </summary>
        private void plányToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            /* pBar */
            if (!bwForm.IsBusy) bwForm.RunWorkerAsync();
            /* pBar */
            Plany plany = null;
            // The matrix is made current before the plans dialog is built, because the dialog
            // receives it with the managers; the wait window is signalled before the modal dialog
            // opens.
            NacteniDM();
            plany = new Plany(spravaSbernychMist, distancniMatice, spravaKontejneru, spravaTypuVozidel, vozidla);

            bwForm.CancelAsync();

            if (plany.ShowDialog() == DialogResult.OK)
            {
            }
        }

        #endregion
        #region Ukládání sběrných míst do .xml 
        //--------------------------
        /// <summary>
        /// ulozi sberna mista do .xml souboru
        /// </summary>
        private void uložSběrnáMístaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            // Only the xml filter is offered; the whole SpravaSbernychMist instance is serialized.
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml";
            try
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // OpenFile creates or overwrites the chosen file, and disposing the writer
                    // also closes this stream.
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        XmlSerializer mySerializer = new XmlSerializer(typeof(DiplomovaPrace.SpravaSbernychMist));
                        // Windows-1250 is used both here and on import, so an exported file reads
                        // back with the same characters.
                        using (StreamWriter myWriter = new StreamWriter(myStream, System.Text.Encoding.GetEncoding("Windows-1250")))
                        {
                            mySerializer.Serialize(myWriter, spravaSbernychMist);
                        }
                        MessageBox.Show("Sběrná místa byla úspěšně vyexportována.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
                // Any failure, in the stream or in the serializer, is shown as one output file
                // error.
                MessageBox.Show("Chyba výstupního souboru.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //-------------------------------
        /// <summary>
        /// nacte sberna mista z .xml souboru
        /// </summary>
        private void načtiSběrnáMístaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // Points are read into a separate manager and then merged, so the current points stay
            // and only new ones are added.
            ISpravaSbernychMist ulozisteNacitane = new SpravaSbernychMist();

            try
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        XmlSerializer mySerializer = new XmlSerializer(typeof(DiplomovaPrace.SpravaSbernychMist));
                        StreamReader myReader = new StreamReader(myStream, Encoding.GetEncoding("Windows-1250"));
                        XmlReaderSettings nastaveniCteni = new XmlReaderSettings();
                        // DTD processing is forbidden and no resolver is set, so the reader does
                        // not fetch external content while reading the file.
                        nastaveniCteni.DtdProcessing = DtdProcessing.Prohibit;
                        nastaveniCteni.XmlResolver = null;
                        // The export is indented; ReadXml reads elements by position, so the
                        // whitespace between them is skipped.
                        nastaveniCteni.IgnoreWhitespace = true;
                        // Closing the XML reader closes the file too, also when reading fails.
                        nastaveniCteni.CloseInput = true;
                        using (XmlReader xmlReader = XmlReader.Create(myReader, nastaveniCteni))
                        {
                            ulozisteNacitane = (DiplomovaPrace.SpravaSbernychMist)mySerializer.Deserialize(xmlReader);
                        }
                        myReader.Close();

                        GisSharpBlog.NetTopologySuite.Geometries.Point souradnice;
                        Color barva;
                        for (int i = 0; i < ulozisteNacitane.SeznamSbernychMist.Count; i++)
                        {
                            // Points that JeVSeznamu already finds are skipped, so importing the
                            // same file twice adds nothing the second time.
                            if (!spravaSbernychMist.JeVSeznamu(ulozisteNacitane.SeznamSbernychMist[i]))
                            {
                                souradnice = new GisSharpBlog.NetTopologySuite.Geometries.Point(ulozisteNacitane.SeznamSbernychMist[i].Souradnice.X, ulozisteNacitane.SeznamSbernychMist[i].Souradnice.Y);
                                // If the current list is empty, the first imported point becomes
                                // the depot and is drawn yellow-green; all others are red, as when
                                // points are added by hand.
                                if (spravaSbernychMist.SeznamSbernychMist.Count == 0)
                                {
                                    barva = Color.YellowGreen;
                                }
                                else barva = Color.Red;
                                // As with manual adding, the coordinates returned by PridejBod
                                // replace the imported ones before the point joins the manager.
                                souradnice = vykresleni.PridejBod(souradnice, ulozisteNacitane.SeznamSbernychMist[i].Nazev, ulozisteNacitane.SeznamSbernychMist[i].Nazev, barva, true);
                                ulozisteNacitane.SeznamSbernychMist[i].Souradnice = souradnice;
                                spravaSbernychMist.PridejSberneMisto(ulozisteNacitane.SeznamSbernychMist[i]);
                            }
                        }

                        MessageBox.Show("Sběrná místa byla úspěšně naimportována.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        pbMap.Image = vykresleni.DejObrazekMapy(pbMap.Size);
                        pbMap.Refresh();
                    }
                }
            }
            catch
            {
                // Any failure, including a file the serializer cannot read, shows one input file
                // error; points merged before the failure stay added.
                MessageBox.Show("Chyba vstupního souboru.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
        #region Metoda pro zobrazování textových popisků
        //-------------------
        /// <summary>
        /// Zobrazi popisky pokud mozno
        /// </summary>
        private void cbPopisky_CheckedChanged(object sender, EventArgs e)
        {
            // The check box shows or hides labels in the renderer, and the map is rebuilt either
            // way.
            if (cbPopisky.Checked)
            {
                vykresleni.ZobrazPopisky();
                Prekresli();
            }
            else
            {
                vykresleni.ZrusPopisky();
                Prekresli();
            }
        }
        #endregion
        #region Generování plánu pro vykreslovací aplikaci
        //--------------------------------
        /// <summary>
        /// Uloží naplánované trasy zvoleného dne do html souboru.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The matrix is made current first, because the kilometres of each route are
            // recomputed from it for the page.
            NacteniDM();

            DateTime datum = dtpDatum.Value;

            try
            {
                // Without a computed plan no file dialog is opened and the message is shown
                // instead.
                if (spravaTras == null)
                {
                    throw new ApplicationException("Nejprve vypočtete trasy pro tento den.");
                }

                Stream myStream;
                SaveFileDialog saveFileDialog = new SaveFileDialog();

                saveFileDialog.Filter = "html files (*.html)|*.html";
                saveFileDialog.FilterIndex = 2;
                saveFileDialog.RestoreDirectory = true;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if ((myStream = saveFileDialog.OpenFile()) != null)
                    {
                        // The wait window starts only after a file has been chosen, for the
                        // writing itself.
                        if (!bwForm.IsBusy) bwForm.RunWorkerAsync();
                        // The page is written as UTF-8, matching the charset in its meta tag, and
                        // refers to a style.css next to it for its classes.
                        using (StreamWriter sw = new StreamWriter(myStream, Encoding.UTF8))
                        {
                            sw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
                            sw.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
                            sw.WriteLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
                            sw.WriteLine("<title>Plány</title>");
                            sw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"style.css\"></head><body>");
                            sw.WriteLine("<h1 >Plány  {0} </h1>", datum);
                            sw.WriteLine("<table width = 45%  cellspacing=\"-1\" >");

                            // Counts the managers with at least one route; the header row with the
                            // weekday and full date, formatted by the current culture, is written
                            // only when that count is above zero.
                            int pocet = 0;
                            for (int j = 0; j < spravaTras.Count; j++)
                            {
                                if (spravaTras[j].PocetTras > 0)
                                {
                                    pocet++;
                                }
                            }

                            if (pocet > 0)
                            {
                                sw.WriteLine("<tr><th colspan = \"2\" >");
                                sw.WriteLine("{0} - {1}", datum.ToString("dddd"), datum.ToString("d. MMMM. yyyy"));
                                sw.WriteLine("</th></tr>");
                            }

                            for (int j = 0; j < spravaTras.Count; j++)
                            {
                                for (int k = 0; k < spravaTras[j].PocetTras; k++)
                                {
                                    // Each route gets a block: a title naming the assigned vehicle
                                    // and, in parentheses, the manager's Vozidlo, then kilometres
                                    // rounded to two decimals, driving time as h:mm, and one row
                                    // per stop, where the first row also names the vehicle. Stop
                                    // numbers from DejTrasu are indexes into SeznamSbernychMist.
                                    double km = Math.Round(vypocty.SpocitejKM(spravaTras[j].DejTrasu(k), distancniMatice), 2);
                                    sw.WriteLine("<tr  ><td  colspan = \"2\" class=\"horniPrvni\"  align=\"center\">");
                                    sw.WriteLine("Trasa pro vozidlo {0} ({1})", spravaTras[j].VratTrasu(k).Vozidlo.Nazev, spravaTras[j].Vozidlo.Nazev);
                                    sw.WriteLine("</td></tr>");
                                    sw.WriteLine("<tr class=\"horni\"><td class=\"left\" >");
                                    sw.WriteLine("Počet kilometrů:</td><td  class=\"right\"> {0} km", km);
                                    sw.WriteLine("</td></tr>");
                                    sw.WriteLine("<tr class=\"horni\"><td class=\"left\" >");
                                    sw.WriteLine("Doba jízdy:</td> <td  class=\"right\"> {0}", PrepoctiCas(spravaTras[j].VratTrasu(k).DobaJizdy));
                                    sw.WriteLine("</td></tr>");
                                    sw.WriteLine("<tr><td class=\"left\">");
                                    sw.WriteLine("{0}</td> <td class=\"right\"> {1}", spravaTras[j].VratTrasu(k).Vozidlo.Nazev, spravaSbernychMist.SeznamSbernychMist[spravaTras[j].DejTrasu(k)[0]].Nazev);
                                    sw.WriteLine("</td></tr>");

                                    // Stops after the first get a non-breaking space in the left
                                    // cell, so each row keeps two cells.
                                    for (int l = 1; l < spravaTras[j].DejTrasu(k).Length; l++)
                                    {
                                        sw.WriteLine("<tr ><td class=\"left\">");
                                        sw.WriteLine("&nbsp;</td><td class=\"right\"> {0}", spravaSbernychMist.SeznamSbernychMist[spravaTras[j].DejTrasu(k)[l]].Nazev);
                                        sw.WriteLine("</td></tr>");
                                    }
                                }
                            }
                            sw.WriteLine("</table> </br> ");
                            sw.WriteLine("</body></html>");
                        }
                        bwForm.CancelAsync();

                    }
                }
            }
            catch (Exception err)
            {
                // Errors, including the missing-plan message, are shown in a box, and focus
                // returns to the map in every case.
                MessageBox.Show(err.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                pbMap.Focus();
            }
        }
        #endregion
        #region statistiky
        //--------------------------------
        /// <summary>
        /// Vytvoření okna statistiky
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // A month must be chosen first; its combo index from 0 to 11 becomes a month from
                // 1 to 12.
                if (cbMesic.SelectedItem == null)
                {
                    throw new ApplicationException("Nejprve vyberte měsíc");
                }

                Dictionary<String, double> poctyKM = null;
                Dictionary<String, double> poctySvezenehoOdpadu = null;

                String vzorSouboru = "";
                // The pattern puts an underscore before a two-digit month, matching the month part
                // of the names from UlozStatistiky; e.g. the third entry gives month 3 and pattern
                // *_03*.
                int mesic = cbMesic.SelectedIndex + 1;
                if(mesic < 10)
                {
                    vzorSouboru = "*_0" + mesic + "*";
                }
                else
                {
                    vzorSouboru = "*_" + mesic + "*";
                }
                // Only the statistics folder is searched, and every matching file is read into the
                // same two dictionaries, so the totals cover the whole month.
                FileInfo[] poleCest = adresarStatistik.GetFiles(vzorSouboru);

                foreach (FileInfo cesta in poleCest)
                {
                    String cestaNactena = adresarStatistik.FullName + "/" + cesta.Name;
                    if (File.Exists(cestaNactena))
                    {
                        NactiStatistiky(ref poctyKM, ref poctySvezenehoOdpadu, cestaNactena);
                    }
                }

                // If no file matches, both dictionaries are still null when they are passed to the
                // statistics window, which opens without blocking this form.
                Statistiky statistiky = new Statistiky(poctySvezenehoOdpadu, poctyKM);
                statistiky.Show();
            }
            catch(ApplicationException appErr)
            {
                // An ApplicationException shows its own text; anything else, such as a parse error
                // in a file, is reported as a file reading error.
                MessageBox.Show(appErr.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch
            {
                MessageBox.Show("Chyba čtení souboru", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                pbMap.Focus();
            }
        }
        #endregion
        #region Udalost pro ListView
        //---------------------
        /// <summary>
        /// Metoda pro vykreslení tras vybraných vozidel v listView 
        /// </summary>
        private void lvInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting rows in the summary list draws only the selected vehicles' routes: all
            // drawn lines are removed first, then each selected vehicle's route is drawn in its
            // own colour.
            String nazevVozidla = "";
            ListView.SelectedIndexCollection vybraneRadky = lvInfo.SelectedIndices;
            try
            {
                IVozidlo vozidlo = null;

                OdeberCary();
                foreach (int idx in vybraneRadky)
                {
                    // The vehicle is found by the name in the first column, which NaplnListView
                    // filled from the assigned vehicle; if the name does not resolve, the handler
                    // returns before the map is rebuilt.
                    nazevVozidla = lvInfo.Items[idx].SubItems[0].Text;
                    vozidlo = this.vozidla.DejVozidlo(nazevVozidla, spravaTypuVozidel);
                    if (vozidlo == null) return;

                    // Starts from a new aqua Trasa and replaces it with this vehicle's route from
                    // any manager that has one; if several match, the last one wins.
                    ITrasa tr = new Algoritmy.Trasa(Color.Aqua);

                    if (spravaTras != null && spravaTras.Count != 0)
                    {
                        for (int i = 0; i < spravaTras.Count; i++)
                        {
                            if (spravaTras[i].DejTrasuVozu(vozidlo) != null)
                            {
                                tr = spravaTras[i].DejTrasuVozu(vozidlo);
                            }
                        }
                    }
                    // The route is marked as drawn so that the next OdeberCary removes it by its
                    // name.
                    tr.Zobrazena = true;
                    ZobrazTrasu(tr.SeznamVrcholu.ToArray(), tr.Nazev, tr.Barva, 6); // predavani trasy, 2.) nazev, 3.) barva, 4.) tloušťka čáry
                }
                Prekresli();
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                ChybaPripojeniDatabaze();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                pbMap.Focus();
            }
        }
        #endregion
        #region Výpočet na základě datum-time-picker
        //----------------
        /// <summary>
        /// Po změně vstupního datumu spočte a zobrazí trasy pro toto datum.
        /// </summary>
        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            // Every date change plans the chosen day at once, like the calculate button, including
            // the statistics file for that day.
            Spocitej(dtpDatum.Value);
            pbMap.Focus();
        }
        #region BackgroundWorker
        //-------------------
        /// <summary>
        /// Zobrazí okno čekání během výpočtu.
        /// </summary>
        private void bwForm_DoWork(object sender, DoWorkEventArgs e)
        {
            // The wait window is created and run on the worker thread with its own message loop
            // through Application.Run, so it keeps painting while the UI thread is busy
            // calculating; the worker finishes only when that loop ends.
            barCekej = new pBar(bwForm);
            Application.Run(barCekej);
        }

        //------------------
        private void bwForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the thread that started the worker once DoWork has returned; the IsBusy
            // checks before each RunWorkerAsync keep a second wait window from starting while one
            // is running.
            barCekej.Close();
        }

        //-------------
        /// <summary>
        /// Oznámí chybu připojení k databázi.
        /// </summary>
        private void ChybaPripojeniDatabaze()
        {
            // Serves as the common report for exceptions from vehicle and tracking operations, not
            // only for MySqlException.
            MessageBox.Show("Nebylo mozne se pripojit k databazi", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
        #endregion
        #region Sledování vozidel
        //---------------------------
        private void btStartSledovani_Click(object sender, EventArgs e)
        {
            // The button switches the timer on and off and updates its caption; the interval comes
            // from numericUpDown1, 3 seconds at start.
            if (!timerSledovaniVozidel.Enabled)
            {
                timerSledovaniVozidel.Start();
                btStartSledovani.Text = "Vypnout sledování";
            }
            else
            {
                timerSledovaniVozidel.Stop();
                btStartSledovani.Text = "Zapnout sledování";
            }
            pbMap.Focus();
        }

        //---------------------
        /// <summary>
        /// Aktualizuje polohy aktivních vozidel v seznamu a na mapě.
        /// </summary>
        private void timerSledovaniVozidel_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each tick fetches a fresh vehicle list and handles only active vehicles whose
                // position differs from the last known one.
                List<IVozidlo> vozs = vozidla.DejVozidla(spravaTypuVozidel);

                if (vozs == null) return;
                for (int i = 0; i < vozs.Count; i++)
                {
                    if (vozs[i].Aktivni)
                    {
                        // kontrolaPohybuVozidel and the glVozy rows are matched by vehicle name
                        // (Vozidlo.Equals), so vehicles added or removed since NacteniSeznamuVozidel
                        // filled them do not shift the rows; a vehicle not in the list is skipped.
                        int j = kontrolaPohybuVozidel.IndexOf(vozs[i]);
                        if (j == -1 || vozs[i].X == kontrolaPohybuVozidel[j].X && vozs[i].Y == kontrolaPohybuVozidel[j].Y) continue;

                        // The stored entry is replaced so that the next tick compares against this
                        // position.
                        kontrolaPohybuVozidel[j] = vozs[i];

                        // Columns 2 and 3 of the row hold X and Y, after the name column and the
                        // active column.
                        glVozy.Items[j].SubItems[2].Text = vozs[i].X.ToString();
                        glVozy.Items[j].SubItems[3].Text = vozs[i].Y.ToString();

                        IVozidlo v = vozs[i];
                        double x = 0;
                        double y = 0;
                        // The vehicle's X is taken as latitude and Y as longitude in degrees,
                        // converted to radians and projected to S-JTSK at height 0; negating both
                        // and swapping them into Point(y, x) gives the map's own axis order, the
                        // reverse of what pbMap_MouseMove does.
                        double B = PrepoctySouradnic.StupneNaRadiany(v.X);
                        double L = PrepoctySouradnic.StupneNaRadiany(v.Y);

                        PrepoctySouradnic.WGS84_SJTSK_transformation_BLH_XY(B, L, 0, out x, out y);

                        x = x * -1;
                        y = y * -1;

                        GisSharpBlog.NetTopologySuite.Geometries.Point prepocet = new GisSharpBlog.NetTopologySuite.Geometries.Point(y, x);
                        // The marker is moved by the vehicle's lowercased name, the id that
                        // chbZmeneno_changed gives it when adding it.
                        vykresleni.UpravBod(v.Nazev.ToLower(), prepocet);
                    }
                }

                // The map is redrawn once per tick, after all vehicles are updated; any exception
                // during a tick is reported as a database failure and the timer keeps running.
                Prekresli();
                pbMap.Focus();
            }
            catch (Exception)
            {
                ChybaPripojeniDatabaze();
            }

        }

        //---------------------
        /// <summary>
        /// Při přepnutí záložky načte seznam vozidel, jinak zastaví sledování.
        /// </summary>
        private void TabNastaveni_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is wired to both Click and SelectedIndexChanged of the tab control.
            // Leaving the tracking tab always stops the timer, and the button offers to start it again.
            if (((TabControl)sender).SelectedTab.Name == "tabSledovaniVozidel")
            {
                // Entering the tracking tab reloads the vehicle list, which also resets the rows
                // and the known positions that the timer compares with.
                NacteniSeznamuVozidel();
            }
            else
            {
                if (timerSledovaniVozidel.Enabled) { timerSledovaniVozidel.Stop(); btStartSledovani.Text = "Zapnout sledování"; }
            }
        }

        //--------------------------
        /// <summary>
        /// Načte seznam vozidel pro sledování.
        /// </summary>
        private void NacteniSeznamuVozidel()
        {
            try
            {
                // Rows and kontrolaPohybuVozidel are rebuilt together from one vehicle list, so
                // row i, list entry i and check box vozidlo_i all refer to the same vehicle.
                glVozy.Items.Clear();
                kontrolaPohybuVozidel = vozidla.DejVozidla(spravaTypuVozidel);
                // A null list leaves the grid empty and kontrolaPohybuVozidel null.
                if (kontrolaPohybuVozidel == null) return;
                GlacialComponents.Controls.GLItem it;
                GlacialComponents.Controls.GLSubItem it2;
                CheckBox chb;

                for (int i = 0; i < kontrolaPohybuVozidel.Count; i++)
                {
                    it = new GlacialComponents.Controls.GLItem();

                    // jméno
                    it2 = new GlacialComponents.Controls.GLSubItem();
                    it2.Text = kontrolaPohybuVozidel[i].Nazev;
                    it.SubItems.Add(it2);

                    // aktivni
                    it2 = new GlacialComponents.Controls.GLSubItem();
                    chb = new CheckBox();
                    // Checked is set before the handler is attached, so filling the list neither
                    // calls NastavAktivni nor adds markers.
                    chb.Checked = kontrolaPohybuVozidel[i].Aktivni;
                    chb.CheckStateChanged += new EventHandler(chbZmeneno_changed);
                    // The name carries the index i after an underscore, which chbZmeneno_changed
                    // parses back to find the vehicle; e.g. vozidlo_3 means list entry 3.
                    chb.Name = "vozidlo_" + i;
                    // The check box is embedded in the cell of the active column; the other cells
                    // hold plain text.
                    it2.Control = chb;
                    it.SubItems.Add(it2);

                    // X
                    it2 = new GlacialComponents.Controls.GLSubItem();
                    it2.Text = kontrolaPohybuVozidel[i].X.ToString();
                    it.SubItems.Add(it2);

                    // Y
                    it2 = new GlacialComponents.Controls.GLSubItem();
                    it2.Text = kontrolaPohybuVozidel[i].Y.ToString();
                    it.SubItems.Add(it2);

                    glVozy.Items.Add(it);
                }
            }
            catch (Exception)
            {
                ChybaPripojeniDatabaze();
            }
        }

        //-------------------
        /// <summary>
        /// nastaveni intervalu pro trasovani
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The value is in seconds, at least 3 as set on the control, and becomes milliseconds,
            // e.g. 5 gives 5000.
            timerSledovaniVozidel.Interval = (int)numericUpDown1.Value * 1000; //sekundy
            pbMap.Focus();
        }

        //-------------------
        /// <summary>
        /// Nastaví aktivitu vozidla a přidá nebo odebere jeho bod na mapě.
        /// </summary>
        private void chbZmeneno_changed(object sender, EventArgs e)
        {
            CheckBox chb = (CheckBox)sender;
            // The number after the underscore is an index into kontrolaPohybuVozidel as last
            // loaded by NacteniSeznamuVozidel.
            string[] parts = chb.Name.Split('_');

            try
            {
                int cislo = int.Parse(parts[1]);
                // The active flag is stored through the vehicle manager first, before any change
                // on the map.
                vozidla.NastavAktivni(kontrolaPohybuVozidel[cislo].Nazev, chb.Checked);
                if (chb.Checked)
                {
                    // A vehicle that already has a marker does not get a second one.
                    if (vykresleni.ExistujeBod(kontrolaPohybuVozidel[cislo].Nazev)) return;
                    double x = kontrolaPohybuVozidel[cislo].X;
                    double y = kontrolaPohybuVozidel[cislo].Y;
                    // Same conversion as in the timer: X and Y as degrees of latitude and
                    // longitude, to radians, to S-JTSK at height 0, then negated and swapped into
                    // the map's order.
                    double B = PrepoctySouradnic.StupneNaRadiany(x);
                    double L = PrepoctySouradnic.StupneNaRadiany(y);

                    PrepoctySouradnic.WGS84_SJTSK_transformation_BLH_XY(B, L, 0, out x, out y);
                    x = x * -1;
                    y = y * -1;
                    GisSharpBlog.NetTopologySuite.Geometries.Point prepocet = new GisSharpBlog.NetTopologySuite.Geometries.Point(y, x);
                    try
                    {
                        // The marker is blue; a failure to add it is ignored, so the stored active
                        // flag stays as set.
                        prepocet = vykresleni.PridejBod(prepocet, kontrolaPohybuVozidel[cislo].Nazev, kontrolaPohybuVozidel[cislo].Nazev.ToLower(), Color.Blue, false);
                    }
                    catch
                    {
                        //nevadi
                    }
                }
                else
                {
                    // Unchecking removes the marker by the vehicle's lowercased name.
                    vykresleni.OdeberBod(kontrolaPohybuVozidel[cislo].Nazev.ToLower());
                }

                Prekresli();
                pbMap.Focus();
            }
            catch (Exception)
            {
                // Any failure, including a name without a valid index, is reported as a database
                // connection problem.
                ChybaPripojeniDatabaze();
            }
        }

        //-------------------
        /// <summary>
        /// smaže dočasné soubory .shp, .shx a .dbf z pracovního adresáře.
        /// </summary>
        private void uklid()
        {
            // Deletes every .shp, .shx and .dbf file, the three parts of each shapefile, in the
            // current working directory, which is the folder saved in pracovniAdresar unless it
            // changed after start-up.
            DirectoryInfo adresar = new DirectoryInfo(Directory.GetCurrentDirectory());

            FileInfo[] poleCest = adresar.GetFiles("*.shp");
            foreach (FileInfo cesta in poleCest)
            {
                // The existence check allows for a file that was removed between the listing and
                // the deletion.
                string cestaOdpadu = adresar.FullName + "/" + cesta.Name;
                if (File.Exists(cestaOdpadu))
                {
                    File.Delete(cestaOdpadu);
                }
            }

            poleCest = adresar.GetFiles("*.shx");
            foreach (FileInfo cesta in poleCest)
            {
                string cestaOdpadu = adresar.FullName + "/" + cesta.Name;
                if (File.Exists(cestaOdpadu))
                {
                    File.Delete(cestaOdpadu);
                }
            }

            poleCest = adresar.GetFiles("*.dbf");
            foreach (FileInfo cesta in poleCest)
            {
                string cestaOdpadu = adresar.FullName + "/" + cesta.Name;
                if (File.Exists(cestaOdpadu))
                {
                    File.Delete(cestaOdpadu);
                }
            }
        }

        //--------------
        private void glVozy_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        private void oProgramuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the about dialog modally; its result is not used.
            OProgramu oP = new OProgramu();
            if (oP.ShowDialog() == DialogResult.OK) 
            { 
            }
        }

        private void konecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close takes the same path as the window's close button, so HlavniOkno_FormClosing
            // saves the settings and HlavniOkno_FormClosed deletes the shapefile files.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the tracking timer, before
            // the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
