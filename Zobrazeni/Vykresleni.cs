/*
 * Wraps a SharpMap map whose layers come from three SpravaVrstev groups: shown background layers,
 * one working street layer, and temporary point and route layers. It also keeps an NTS copy of the
 * working layer's lines in geomCol, used for snapping and routing. The constructor loads the layer
 * settings, stacks the layers by priority, reads the street lines and adds their intersections,
 * then drops repeated vertices and writes the result back. Points added by PridejBod are snapped
 * onto the nearest street and can be inserted there as a new vertex. Routes and distance matrices
 * go through adapterGraf, which is refilled from geomCol whenever it is empty. After
 * CisteniPracovnihoSouboru or UpravPracovniVrstvu change geomCol, it is written to the working
 * shapefile and adapterGraf.Vymaz() is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

using SharpMap.Layers;
using SharpMap.Styles;

using DiplomovaPrace;

using GeoAPI.Geometries;

using GisSharpBlog.NetTopologySuite.Algorithm;
using GisSharpBlog.NetTopologySuite.Geometries;
using GisSharpBlog.NetTopologySuite.Operation.Distance;
using GisSharpBlog.NetTopologySuite.Features;
using GisSharpBlog.NetTopologySuite.IO;
using GisSharpBlog.NetTopologySuite.GeometriesGraph;

using Point = GisSharpBlog.NetTopologySuite.Geometries.Point;

namespace Zobrazeni
{
    public class Vykresleni : IZobrazeni
    {
        /// <summary>
        /// Holds every drawable layer, including label layers named after a layer plus "popisek".
        /// </summary>
        private SharpMap.Map _map;

        /// <summary>
        /// Filled lazily from geomCol by PridejCaru and DejDistancniMaticiBodu when JePrazny() is
        /// true. Vymaz() is called on it after the network geometry is rewritten.
        /// </summary>
        private AdapterVypocetniGraf adapterGraf;

        /// <summary>
        /// Reads and sets the map centre in world coordinates; Priblizeni and Oddaleni also move
        /// it.
        /// </summary>
        public SharpMap.Geometries.Point StredMapy
        {
            get
            {
                return _map.Center;
            }
            set
            {
                _map.Center = value;
            }
        }

        /// <summary>
        /// The working layer's lines as NTS line strings, one per shapefile record, extended by the
        /// intersection step in Inicializace. NejblizsiBod snaps to them and UpravPracovniVrstvu
        /// edits them in place.
        /// </summary>
        private GeoAPI.Geometries.IGeometryCollection geomCol;

        public SharpMap.Map Mapa
        {
            get
            {
                return _map;
            }
        }

        #region Prace s vrstvamy
        private SpravaVrstev showLayer;
        private SpravaVrstev workLayer;
        private SpravaVrstev tempLayers;

        /// <summary>
        /// First layer of the work group, or null when that group is empty. Inicializace
        /// dereferences it directly, so the work-layer settings must list at least one layer.
        /// </summary>
        private Vrstva pracovniVrstva
        {
            get
            {
                return workLayer.SeznamVrstev.Count == 0 ? null : workLayer.SeznamVrstev[0];
            }
        }

        public SpravaVrstev ShowLayer
        {
            get
            {
                return showLayer;
            }
        }

        public SpravaVrstev WorkLayer
        {
            get
            {
                return workLayer;
            }
        }

        /// <summary>
        /// Counts every map layer, label layers included.
        /// </summary>
        public int PocetVrstev
        {
            get
            {
                return _map.Layers.Count;
            }
        }

        /// <summary>
        /// Keeps a counter per Priority that mirrors _map.Layers. Its counts give the insertion
        /// index for a new layer, and Pridej/Odeber must accompany every insert and removal to stay
        /// aligned with the list.
        /// </summary>
        private SpravaPriorit spravaPriorit = new SpravaPriorit();

        #endregion

        public Vykresleni()
        {
            // Order matters: CisteniPracovnihoSouboru reads geomCol and pracovniVrstva, both set
            // up by Inicializace.
            Inicializace();

            CisteniPracovnihoSouboru();
        }

        private void Inicializace()
        {
            _map = new SharpMap.Map();
            adapterGraf = new AdapterVypocetniGraf();            

            // nastaveni spravy vrstev
            showLayer = new SpravaVrstev(NastaveniZobrazeni.ShowLayers);
            workLayer = new SpravaVrstev(NastaveniZobrazeni.WorkLayer);
            tempLayers = new SpravaVrstev(NastaveniZobrazeni.TempLayers);

            // nastaveni popisku

            pracovniVrstva.PopisekEnabled = true;
            // Labels are switched on before PridejVrstvy runs, which is what makes it add a label
            // layer for the working streets. The label text is taken from the STREET attribute.
            pracovniVrstva.SloupecVtabulce = "STREET";

            workLayer.UlozitNastaveni();

            // Background layers go in first, then the working streets, then stored temporary
            // layers. Each call inserts at the index spravaPriorit gives for its priority.
            PridejVrstvy(showLayer.SeznamVrstev,Priority.pozadi);
            PridejVrstvy(workLayer.SeznamVrstev,Priority.caryPod);
            PridejVrstvy(tempLayers.SeznamVrstev, Priority.body);

                // nastavi zoom mapy aby byly objekty na obrazovce

                _map.ZoomToExtents();

            // musime nacist vsechny body z vrstvy a nasledne si z nich vytvorit vrstvu tech nejblizsich boud k místu na kterém se nachází (vypocet prunikovych bodu)

            geomCol = ReadShapeFileNTS(pracovniVrstva.Soubor);

            // Every record is cast to MultiLineString inside PrevodNaLineString, so the working
            // shapefile must hold multi-line records only.
            geomCol = new GeometryCollection(PrevodNaLineString(geomCol.Geometries));
            // VypocetPruniku recomputes each line together with the intersection points found
            // between all the lines.
            geomCol = new GeometryCollection(VypocetPruniku((ILineString[])geomCol.Geometries));
        }

        
        public void Priblizeni(System.Drawing.PointF bod)
        {
            Priblizeni(bod,2);
        }

        /// <summary>
        /// The clicked image point becomes the new centre, and Zoom, the visible world width in
        /// SharpMap, is divided. For example, Zoom 1000 with kolikrat 2 gives 500, so half the
        /// width is shown.
        /// </summary>
        public void Priblizeni(System.Drawing.PointF bod,int kolikrat)
        {
            _map.Center = _map.ImageToWorld(bod);
            _map.Zoom /= kolikrat;
        }

        public void Oddaleni(System.Drawing.PointF bod)
        {
            Oddaleni(bod, 2);
        }

        /// <summary>
        /// Same centring as Priblizeni, but Zoom is multiplied, so kolikrat 2 doubles the visible
        /// width.
        /// </summary>
        public void Oddaleni(System.Drawing.PointF bod, int kolikrat)
        {
            _map.Center = _map.ImageToWorld(bod);
            _map.Zoom *= kolikrat;
        }


        public Image DejObrazekMapy(Size velikost)
        {
            
            // The map is rendered at the requested pixel size. With no layers, null is returned
            // instead of an image, so callers must handle null.
            _map.Size = velikost;

            if (_map.Layers.Count != 0)
                return _map.GetMap();
            else
                return null;
        }

        #region Read/Write shapefiles pomocí NetTopologySuite

        private IGeometryCollection ReadShapeFileNTS(FileInfo info)
        {
            // Reads every record into one geometry collection through NTS, separately from the
            // SharpMap providers used for drawing.
            return new GisSharpBlog.NetTopologySuite.IO.ShapefileReader(info.FullName).ReadAll();
        }

        private void WriteShapeFileNTS(IGeometryCollection geometries, string shapepath)
        {
            //delete the file if it exists
            if (File.Exists(shapepath))
                File.Delete(shapepath);

            // The old files at shapepath are deleted first so the callers' later File.Move calls
            // find no existing destination, which would make File.Move throw.
            if (File.Exists(shapepath.Replace(".shp", ".shx")))
                File.Delete(shapepath.Replace(".shp", ".shx"));

            //write the shapefile
            GisSharpBlog.NetTopologySuite.IO.ShapefileWriter writer = new GisSharpBlog.NetTopologySuite.IO.ShapefileWriter();
            
            // The writer gets only the base file name, so the .shp and .shx are created in the
            // current working directory, not next to shapepath. Callers move them afterwards.
            writer.Write(Path.GetFileNameWithoutExtension(shapepath), geometries);
        }



        #endregion 

        /// <summary>
        /// Odstrani sousedící body na line featurach, jejichž vzdalenost je 0 metru - betonove body atd
        /// </summary>
        private void CisteniPracovnihoSouboru()
        {
            // odstranenBod decides whether the file is rewritten at all; with no duplicates the
            // shapefile on disk is left as it is.
            bool odstranenBod=false;
            
            for(int i=0; i<geomCol.Geometries.Length;i++)
            {
                LineString lineFeature = (LineString)geomCol.Geometries[i];
                List<ICoordinate> novyGeom = new List<ICoordinate>(lineFeature.Coordinates);

                // Lines with fewer than six coordinates are skipped unchanged.
                if (lineFeature.Coordinates.Length < 6)
                    continue;

                // Compares j with j+1 for j from 1 while j+1 stays below the last index, so the
                // first and last coordinates are never removed. After a removal j is decremented
                // and then incremented, so the same j is compared again with its new neighbour.
                // Example: A,B,B,B,C,D becomes A,B,C,D after two removals at j=1.
                int j = 1;
                while (j < novyGeom.Count-2)
                {
                    if (novyGeom[j].Equals2D(novyGeom[j + 1]))
                    {
                        novyGeom.RemoveAt(j+1);
                        j--;
                        odstranenBod = true;
                    }

                    j++;
                }

                geomCol.Geometries[i] = new LineString(novyGeom.ToArray());
            }

            // zapsani do nove vrstvy
            if (odstranenBod)
            {
                // geomCol also contains the intersection vertices added in Inicializace, so those
                // are written into the working shapefile as well.
                WriteShapeFileNTS(geomCol, pracovniVrstva.Soubor.FullName);

                // Moves the files the writer left in the current directory into the layer's
                // folder. The .shx name assumes Nazev matches the shapefile's base name.
                File.Move(Path.Combine(Directory.GetCurrentDirectory(), pracovniVrstva.Nazev + ".shx"), Path.Combine(pracovniVrstva.Soubor.DirectoryName, pracovniVrstva.Nazev + ".shx"));
                File.Move(Path.Combine(Directory.GetCurrentDirectory(), pracovniVrstva.Soubor.Name), pracovniVrstva.Soubor.FullName);
                // Drops the graph built from the old geometry so the next route or matrix rebuilds
                // it from geomCol.
                adapterGraf.Vymaz();
            }
        }
        

        #region Prace s vrstvami
        private void PridatPopisek(Vrstva vrstva)
        {
            //ziskame vsechny items v mape pres provider
            SharpMap.Data.FeatureDataSet ds = new SharpMap.Data.FeatureDataSet();
            // Builds a LabelLayer named vrstva.Nazev plus "popisek" over a ShapeFile provider for
            // the same file. That name is how OdebratPopisek, ZobrazPopisky and ZrusPopisky find
            // it later. The label text comes from the SloupecVtabulce column and the style from
            // StylPopisku.
            VectorLayer vl = new VectorLayer(vrstva.Nazev);

            vl.DataSource = new SharpMap.Data.Providers.ShapeFile(vrstva.Soubor.FullName);

            vl.DataSource.Open();
            vl.DataSource.ExecuteIntersectionQuery(_map.Envelope, ds);
            vl.DataSource.Close();

            SharpMap.Layers.LabelLayer labelLayer = new SharpMap.Layers.LabelLayer(vrstva.Nazev + "popisek");
            labelLayer.DataSource = vl.DataSource;
            labelLayer.Enabled = true;
            labelLayer.LabelColumn = vrstva.SloupecVtabulce;
            labelLayer.Style.ForeColor = vrstva.StylPopisku.ForeColor;
            labelLayer.Style.Font = vrstva.StylPopisku.Font;
            labelLayer.Style.BackColor = vrstva.StylPopisku.BackColor;
            labelLayer.Style.HorizontalAlignment = LabelStyle.HorizontalAlignmentEnum.Center;
            labelLayer.Style.VerticalAlignment = LabelStyle.VerticalAlignmentEnum.Bottom;



            // Labels are appended at the end of the layer list rather than inserted by priority.
            // spravaPriorit is told about the popisky entry to keep its counts in step.
            _map.Layers.Add(labelLayer);

            spravaPriorit.Pridej(Priority.popisky);
        }

        private void OdebratPopisek(Vrstva vrstva)
        {
            OdeberVrstvuZmap(vrstva.Nazev + "popisek");
        }

        /// <summary>
        /// Smaze vrstvu z mapy
        /// </summary>
        /// <param name="nazevVrstvy">bez koncovky</param>
        /// <returns>Podarilo se to ?</returns>
        public bool OdeberVrstvu(string nazevVrstvy)
        {
            return OdeberVrstvu(nazevVrstvy, showLayer);
        }

        /// <summary>
        /// The lookup uses a Vrstva built from the name alone, so matching depends on Vrstva's
        /// equality. The label layer is removed first, then the entry in the given group, then the
        /// map layer; a false from the group returns before the map layer is touched.
        /// </summary>
        private bool OdeberVrstvu(string nazevVrstvy, SpravaVrstev sprava)
        {
            //Pokud dana vrstva neni v mape obsazena

            int i = sprava.SeznamVrstev.IndexOf(new Vrstva(nazevVrstvy));

            if (i < 0)
                return false;

            Vrstva vrstva = sprava.SeznamVrstev[i];


            // pokud ma vrstva povolen popisek
            if (vrstva.PopisekEnabled)
                OdebratPopisek(vrstva);

            if (!sprava.OdeberVrstvu(vrstva))
                return false;

            return OdeberVrstvuZmap(nazevVrstvy);
        }

        /// <summary>
        /// Prida vrstvy se zadanou prioritou
        /// </summary>
        /// <param name="vrstvy"></param>
        private bool PridejVrstvy(List<Vrstva> vrstvy,Priority priorita)
        {
            // Every layer is attempted even after a failure; uspech only reports whether all of
            // them were added.
            bool uspech = true;
            
            foreach(Vrstva vrstva in vrstvy)
            {
               //pokud se nepodarilo pridat vrstvu
                 if (!PridejVrstvu(vrstva,priorita))
                uspech = false;
                 if(vrstva.PopisekEnabled && ((vrstva.Popis!=null) || (vrstva.Popis != "")))
                     PridatPopisek(vrstva);
            }

            return uspech;
        }

        /// <summary>
        /// Pridava v zadane poradi - nemuze se pridat vrstva ktera ma nastaveno videt jako pracovni
        /// </summary>
        /// <param name="soubor"></param>
        public bool PridejVrstvu(FileInfo soubor)
        {
            // Compares the file name up to its first dot, so "ulice.shp" checks "ulice". A name
            // without a dot makes IndexOf return -1 and Remove throw ArgumentOutOfRangeException.
            if (workLayer.SeznamVrstev.Contains(new Vrstva(soubor.Name.Remove(soubor.Name.IndexOf('.')))))
                throw new ApplicationException("Nemuze byt pridana vrstva ktera je nastavena jako pracovni");

            // showLayer records the file and returns its Vrstva, which then goes into the
            // background group of the map.
            return PridejVrstvu(showLayer.PridejVrstvu(soubor),Priority.pozadi);     
        }

        /// <summary>
        /// Prida vrstvu do seznamu posledniho nedosazeneho prioritniho boodovani
        /// </summary>
        /// <param name="vrstva"></param>
        /// <returns></returns>
        private bool PridejVrstvu(Vrstva vrstva, Priority priorita)
        {
            return PridejVrstvu(vrstva,false,false,priorita);
        }

        /// <param name="vrstva"></param>
        /// <param name="zoomToExtents"></param>
        /// <param name="prepsat">pokud stejna vrstva existuje</param>
        private bool PridejVrstvu(Vrstva vrstva, bool zoomToExtents, bool prepsat, Priority priorita)
        {           
            //argumenty pro SharpMap
            VectorLayer vectorLayer = new VectorLayer(vrstva.Nazev);
            // A fresh VectorLayer named after the layer reads the shapefile and draws with its
            // StylTvaru.
            vectorLayer.DataSource = new SharpMap.Data.Providers.ShapeFile(vrstva.Soubor.FullName);

            //vybereme styl vrstvy
            vectorLayer.Style = vrstva.StylTvaru;

            // An existing layer is found by its name; the newly created VectorLayer itself is on
            // no map yet.
            if (_map.Layers.Any(l => l.LayerName == vectorLayer.LayerName))
            {
                // With prepsat, the older map layer is removed together with its priority count.
                // Otherwise the call returns false and the map stays unchanged.
                if (prepsat)
                {
                    // najdeme prvek a odebereme ho i s jeho prioritou
                    OdeberVrstvuZmap(vectorLayer.LayerName);
                }

                else
                    return false;
            }


            // The index spravaPriorit returns for the priority decides where in the list the layer
            // goes. SharpMap draws layers in list order, so this decides what is painted over
            // what.
            switch (priorita)
            {
                case Priority.pozadi:
                    _map.Layers.Insert(spravaPriorit.PozadiCount, vectorLayer);
                    break;
                case Priority.caryPod:
                    _map.Layers.Insert(spravaPriorit.CaryPodCount, vectorLayer);
                    break;
                case Priority.caryNad:
                    _map.Layers.Insert(spravaPriorit.CaryNadCount, vectorLayer);
                    break;
                case Priority.body:
                    _map.Layers.Insert(spravaPriorit.BodyCount, vectorLayer);
                    break;
                case Priority.popisky:
                    _map.Layers.Insert(spravaPriorit.PopiskyCount, vectorLayer);
                    break;
                case Priority.dulezite:
                    _map.Layers.Insert(spravaPriorit.DuleziteCount, vectorLayer);
                    break;
            }

            // pridame do spravy 
            spravaPriorit.Pridej(priorita);
            
            // pokud se ma pro vykresleni pouzit cela plocha
            if (zoomToExtents)
                _map.ZoomToExtents();

            return true;
        }
        
        /// <summary>
        /// Removes only the first layer with exactly that name and passes its index to
        /// spravaPriorit.Odeber, so the priority counts follow the removal. Returns false when no
        /// layer has the name.
        /// </summary>
        private bool OdeberVrstvuZmap(string nazev)
        {
            // najdeme prvek
            for (int i = 0; i < _map.Layers.Count; i++)
                if (_map.Layers[i].LayerName.Equals(nazev))
                {
                    _map.Layers.RemoveAt(i);

                    spravaPriorit.Odeber(i);
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Routes through the street graph between each pair of consecutive points. The path lines
        /// are written together as shapefile nazevVrstvy and shown as a temporary layer in the
        /// caryNad group.
        /// </summary>
        public void PridejCaru(string nazevVrstvy,Point[] body,string popisek,Color barva,int sirka)
        {
            // The graph is built from geomCol only when it is empty, so vertices inserted by
            // UpravPracovniVrstvu are picked up after its Vymaz().
            if (adapterGraf.JePrazny())
            {
                adapterGraf.Add((ILineString[])geomCol.Geometries);
            }

            // One entry per leg: three points give two path lines, a single point gives an empty
            // array, and an empty body array makes the length -1 and throws OverflowException.
            ILineString[] pole= new ILineString[body.Length - 1];

            for (int i = 0; i < body.Length-1; i++)
            {
                ICoordinate c1 = body[i].Coordinate;
                ICoordinate c2 = body[i+1].Coordinate;

                // EdgeAtLocation returns -1 when a coordinate does not match the graph. The call
                // then throws before anything is written.
                int vrchol1 = adapterGraf.EdgeAtLocation(c1);
                int vrchol2 = adapterGraf.EdgeAtLocation(c2);

                if (vrchol1 == -1 || vrchol2 == -1)
                    throw new ApplicationException("Nebylo mozne vypocitat matici distancnich vzdalenosti");

                pole[i] = adapterGraf.HledejCestu(vrchol1, vrchol2);

            }

            // With a bare nazevVrstvy, the files land in the current directory, matching the
            // relative FileInfo below.
            WriteShapeFileNTS(new GeometryCollection(pole), nazevVrstvy);

            //pridame do zobrazovaciho filtru a ulozime nastaveni
            Vrstva nova = tempLayers.PridejVrstvu(new FileInfo(nazevVrstvy + ".shp"),true);
            nova.StylTvaru.Line.Color = barva;
            nova.StylTvaru.Line.Width = sirka;
            tempLayers.UlozitNastaveni();

            PridejVrstvu(nova, false, true, Priority.caryNad);
        }

        /// <summary>
        /// Vymaze čáru
        /// </summary>
        /// <param name="nazevVrstvy">bez koncovky</param>
        /// <returns>Podarilo se ?</returns>
        public bool OdeberCaru(string nazevVrstvy)
        {
            return OdeberVrstvu(nazevVrstvy, tempLayers);
        }

        /// <summary>
        /// Each cell holds the length, in map coordinate units, of the path HledejCestu finds
        /// between two collection points; the diagonal stays 0.
        /// </summary>
        public double[,] DejDistancniMaticiBodu(ISpravaSbernychMist spravaSbernychMist)
        {
            if (adapterGraf.JePrazny())
            {
                adapterGraf.Add((ILineString[])geomCol.Geometries);
            }

            double[,] matice = new double[spravaSbernychMist.SeznamSbernychMist.Count, spravaSbernychMist.SeznamSbernychMist.Count];

            for (int i = 0; i < spravaSbernychMist.SeznamSbernychMist.Count; i++)
            {
                // Only j > i is computed and then mirrored, so the matrix is symmetric and n
                // points need n(n-1)/2 path searches, for example 3 for 3 points. Any point that
                // does not match the graph aborts the whole matrix with an exception.
                for (int j = i; j < spravaSbernychMist.SeznamSbernychMist.Count; j++)
                {
                    if (i == j)
                        continue;

                    try
                    {
                        ICoordinate c1 = spravaSbernychMist.SeznamSbernychMist[i].Souradnice.Coordinate;
                        ICoordinate c2 = spravaSbernychMist.SeznamSbernychMist[j].Souradnice.Coordinate;

                        int vrchol1 = adapterGraf.EdgeAtLocation(c1);
                        int vrchol2 = adapterGraf.EdgeAtLocation(c2);

                        if (vrchol1 == -1 || vrchol2 == -1)
                            throw new ApplicationException("Nebylo mozne vypocitat matici distancnich vzdalenosti");

                        ILineString novaLinie = adapterGraf.HledejCestu(vrchol1, vrchol2);

                        matice[i, j] = novaLinie.Length;
                        matice[j, i] = novaLinie.Length;
                    }

                    catch (Exception)
                    {
                        throw;
                    }
                }

            }

            return matice;
        }

        #endregion Prace s vrstvami

        /// <summary>
        /// Zapne popisky pro objekty edge
        /// </summary>
        public void ZobrazPopisky()
        {
            // vlastne zaktivujeme popisky z mapy
            foreach (Vrstva vrstva in tempLayers.SeznamVrstev)
                foreach (ILayer vrstvaMapy in _map.Layers)
                    try
                    {
                        // Only label layers of temporary layers are switched, found by the
                        // "popisek" suffix. The empty catch ignores any exception from one
                        // comparison and the loops continue.
                        if (vrstvaMapy.LayerName.Equals(vrstva.Nazev + "popisek"))
                        {
                            vrstvaMapy.Enabled = true;
                        }
                    }
                    catch { }
        }

        /// <summary>
        /// Zrusi popisky pro objekty edge
        /// </summary>
        public void ZrusPopisky()
        {
            // vlastne zrusime popisky z mapy
            foreach (Vrstva vrstva in tempLayers.SeznamVrstev)
                foreach (ILayer vrstvaMapy in _map.Layers)
                    try
                    {
                        if (vrstvaMapy.LayerName.Equals(vrstva.Nazev + "popisek"))
                        {
                            // Disabling keeps the label layer in the map, so ZobrazPopisky can
                            // turn it back on.
                            vrstvaMapy.Enabled = false;
                        }
                    }
                    catch
                    {
                    }
        }

        #region Prace s body
        /// <summary>
        /// Priradi geometrii tabulku s popiskem
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="popis"></param>
        /// <returns></returns>
        private Feature[] VytvorVrstvuSpopiskem(IGeometry geom, string popis)
        {
            AttributesTable atributy = new AttributesTable();
            // The single attribute is named Popisek and holds the label text; the returned array
            // always has one feature.
            atributy.AddAttribute("Popisek", popis);

            return new Feature[] { new Feature(geom, atributy) };
        }


        /// <summary>
        /// Prida bod s popiskem do zadane vrstvy
        /// </summary>
        /// <param name="souradnice">Kulové souřadnice</param>
        /// <param name="popisek"></param>
        /// <param name="nazevVrstvy"></param>
        public Point PridejBod(Point souradnice, string popisek, string nazevVrstvy, Color barva, bool zahrnoutDoVypoctu)
        {
            // The name is looked up first but acted on after snapping, so a name that is already
            // taken still runs NejblizsiBod before the exception is thrown.
            int indexVrstvy = tempLayers.SeznamVrstev.IndexOf(new Vrstva(nazevVrstvy));

            int indexPrvku;
            bool novyBod;
            
            // okrajová podmínka
            Point nejblizsiBod = NejblizsiBod(souradnice, geomCol, out indexPrvku ,out novyBod);

            // The street network is changed only when the snapped position is not already a vertex,
            // the point takes part in routing and its layer name is free. The graph can then reach it.
            if (novyBod && zahrnoutDoVypoctu && indexVrstvy == -1)
            {
                // Inserting the snapped point as a vertex rewrites the working shapefile and
                // clears the graph, so the next graph build includes this coordinate.
                UpravPracovniVrstvu(indexPrvku, nejblizsiBod);
            }

            // pokud je vrstva volna

            if (indexVrstvy == -1)
            {
                // vytvorime vrstvu jako tabulku a novy shapefile

                // vytvorime tabulku s popiskem
                Feature[] prvky = VytvorVrstvuSpopiskem(nejblizsiBod, popisek);

                // nastavime writer a hlavicku
                ShapefileDataWriter writer = new ShapefileDataWriter(nazevVrstvy);
                // The header is derived from the first feature, with a record count of one.
                writer.Header = ShapefileDataWriter.GetHeader(prvky[0], prvky.Length);

                // zapise se vrstva
                writer.Write(prvky);

                // pridani vysledne vrstvy s popiskem do mapy
                Vrstva novaVrstva = tempLayers.PridejVrstvu(new FileInfo(nazevVrstvy + ".shp"));
                // Popis keeps the label text on the layer entry.
                novaVrstva.Popis = popisek;

                // nastaveni stylu popisku
                novaVrstva.StylPopisku.Font = new Font("Arial", 12, FontStyle.Bold);
                novaVrstva.StylPopisku.ForeColor = Color.Black;
                novaVrstva.StylPopisku.Offset = new PointF(10, 0);
                novaVrstva.StylPopisku.CollisionDetection = true;
                // The label background is the given colour at alpha 128, about half transparent;
                // for example, red becomes ARGB 128,255,0,0.
                novaVrstva.StylPopisku.BackColor = new SolidBrush(Color.FromArgb(128, barva.R, barva.G, barva.B));
                novaVrstva.StylPopisku.HorizontalAlignment = LabelStyle.HorizontalAlignmentEnum.Center;
                novaVrstva.StylPopisku.VerticalAlignment = LabelStyle.VerticalAlignmentEnum.Bottom;


                PridejVrstvu(novaVrstva, false, false, Priority.body);

                // PopisekEnabled and SloupecVtabulce are set after the map layer exists but before
                // PridatPopisek, which reads SloupecVtabulce as its label column.
                novaVrstva.PopisekEnabled = true;
                novaVrstva.SloupecVtabulce = "popisek";

                PridatPopisek(novaVrstva);

                // Saving last persists the style and label settings set above.
                tempLayers.UlozitNastaveni();    
            }
                       
            else 
                throw new Exception("Takovyto nazev vrstvy uz existuje");

            

            // Returns a new Point for the snapped coordinate, which can differ from souradnice.
            return new Point(nejblizsiBod.Coordinate);
        }

        public void UpravBod(string nazevVrstvy, Point souradnice)
        {
            int indexVrstvy = tempLayers.SeznamVrstev.IndexOf(new Vrstva(nazevVrstvy));

            if (indexVrstvy == -1)
                throw new FileNotFoundException("Takovato vrstva neexistuje");

            // Moves an existing point layer by rewriting its shapefile with only the snapped
            // point. Unlike PridejBod, neither the working network nor the graph is touched here.
            Vrstva vrstva = tempLayers.SeznamVrstev[indexVrstvy];

            int indexprvku;
            bool novyBod;
            Point nejblizsiBod = NejblizsiBod(souradnice, geomCol, out indexprvku ,out novyBod);

            IGeometryCollection geomColBod = new GeometryCollection(new IGeometry[] { nejblizsiBod });

            WriteShapeFileNTS(geomColBod, vrstva.Soubor.FullName);

            // The file names assume Nazev is the shapefile's base name, as in the other rewrite
            // paths.
            File.Move(Path.Combine(Directory.GetCurrentDirectory(), vrstva.Nazev + ".shx"), Path.Combine(tempLayers.SeznamVrstev[indexVrstvy].Soubor.DirectoryName, vrstva.Nazev + ".shx"));
            File.Move(Path.Combine(Directory.GetCurrentDirectory(), vrstva.Nazev + ".shp"), tempLayers.SeznamVrstev[indexVrstvy].Soubor.FullName);
        }
        


        public bool OdeberBod(string nazevVrstvy)
        {
            return OdeberVrstvu(nazevVrstvy,tempLayers);
        }

        public bool ExistujeBod(string nazevBodu)
        {
            // Checked by name among the temporary layers, which also hold route layers from
            // PridejCaru.
            return tempLayers.SeznamVrstev.Contains(new Vrstva(nazevBodu));
        }
        #endregion
        
        /// <summary>
        /// Soucast algoritmu pro pridani bodu do pracovni vrstvy
        /// </summary>
        /// <param name="indexPrvku">index ve kterem bylo na vrstve file prvku pridano novy bod</param>
        /// <param name="nejblizsiBod"></param>
        private void UpravPracovniVrstvu(int indexPrvku,Point nejblizsiBod)
        {
            // Stays -1 when no segment matches, and then nothing is changed or written.
            int index=-1;

            ICoordinate[] pole = geomCol.Geometries[indexPrvku].Coordinates;


            // Tests each segment pole[i]..pole[i+1] against the point's coordinates. An XOR of two
            // <= tests is true when the value lies in (min,max] of the two endpoints. A vertical
            // segment needs equal X and Y in range; otherwise X must be in range and Y either in
            // range or equal to a horizontal segment's Y. The first match wins and the point goes
            // before pole[i+1]. Example: segment (0,0)-(10,10) with point (5,5) passes both XORs,
            // so index = i+1.
            for (int i = 0; i < pole.Length-1; i++)
            {

                if (nejblizsiBod.X == pole[i].X && nejblizsiBod.X == pole[i + 1].X)
                {
                    if ((nejblizsiBod.Y <= pole[i].Y) ^ (nejblizsiBod.Y <= pole[i + 1].Y))
                    {
                        index = i + 1;
                        break;
                    }
                }

                if ((nejblizsiBod.X <= pole[i].X) ^ (nejblizsiBod.X <= pole[i + 1].X))
                   {
                       if ((nejblizsiBod.Y <= pole[i].Y) ^ (nejblizsiBod.Y <= pole[i + 1].Y))
                        {
                            index = i + 1;
                            break;
                        }

                    if (nejblizsiBod.Y == pole[i].Y && nejblizsiBod.Y == pole[i + 1].Y)
                    {
                        index = i + 1;
                        break;
                    }
                }

            }

            // pokud byl vypocten nove misto v ktetem se na pracovni vrsve nachazi novy bod
            if (index != -1)
            {
                    // The vertex is inserted, the geometry replaced in geomCol, and the whole
                    // collection written and moved back as in CisteniPracovnihoSouboru.
                    List<ICoordinate> noveSouradnice = new List<ICoordinate>(pole);
                    noveSouradnice.Insert(index, nejblizsiBod.Coordinate);
                    pole = noveSouradnice.ToArray();

                    geomCol.Geometries[indexPrvku] = new LineString(pole);

                    WriteShapeFileNTS(geomCol, pracovniVrstva.Soubor.FullName);

                    File.Move(Path.Combine(Directory.GetCurrentDirectory(), pracovniVrstva.Nazev + ".shx"), Path.Combine(pracovniVrstva.Soubor.DirectoryName, pracovniVrstva.Nazev + ".shx"));
                    File.Move(Path.Combine(Directory.GetCurrentDirectory(), pracovniVrstva.Soubor.Name), pracovniVrstva.Soubor.FullName);
                    adapterGraf.Vymaz();
            }
                                                        
           
        }

        /// <summary>
        /// Vrati nejblizssi bod k bodu patřící do množiny objektů.
        /// </summary>
        /// <param name="bod"></param>
        /// <param name="mnozinaObjektu"></param>
        /// <returns></returns>
        public Point NejblizsiBod(Point bod, IGeometryCollection mnozinaObjektu, out int indexPrvku)
        {
            bool pridanyNovyBod;
            // Same search, discarding whether the nearest point would be a new vertex.
            return NejblizsiBod(bod, mnozinaObjektu, out indexPrvku, out pridanyNovyBod);
        }


        /// <summary>
        /// Vrati nejblizssi bod k bodu patřící do množiny objektů
        /// </summary>
        /// <param name="bod"></param>
        /// <param name="mnozinaObjektu"></param>
        /// <returns></returns>
        private Point NejblizsiBod(Point bod, IGeometryCollection mnozinaObjektu,out int indexPrvku, out bool novyBod)
        {
            // With an empty collection, the result is null, indexPrvku is -1 and novyBod is false.
            novyBod = false;

            DistanceOp distanceOp;
            ICoordinate[] pole = null;
            double distance = 0;

            Point nejblizsi = null;
            double min = double.MaxValue;
            int index = -1;

            // pomocny index pro zapamatovani indexu minimalni vzdalenosti - kvuli indexovani bodu na shapefile
            int indexGeometrie = 0;
            foreach (IGeometry geometrie in mnozinaObjektu.Geometries)
            {
                // ClosestPoints returns the pair in the order of the inputs, so pole[1] lies on
                // the geometry, not on bod.
                distanceOp = new DistanceOp(bod, geometrie);
                distance = distanceOp.Distance();

                //ziskame body na ose s delkou = distance
                pole = distanceOp.ClosestPoints();

                // Only a strictly smaller distance replaces the best, so on a tie the earlier
                // geometry and its index are kept.
                if (min > distance)
                {
                    min = distance;
                    //pokud je body vrácen v originalnim souboru
                    nejblizsi = new Point(pole[1]);
                    index = indexGeometrie;

                    //pokud tento bod neexistuje v geometrcollection
                    if (geometrie.Coordinates.Contains(pole[1]))
                    {
                        novyBod = false;
                    }

                    else
                    {
                        novyBod = true;
                    }
                }

                indexGeometrie++;
            }

            indexPrvku = index;
            return nejblizsi;
        }


        /// <summary>
        /// Nasledujici dve funkce jsou jednoduchy wrapper bodu mezi knihovnami NetTopologySuite a SharpMap
        /// </summary>
        /// <param name="bod"></param>
        /// <returns></returns>
        public static Point PointSharpMapToNTS(SharpMap.Geometries.Point bod)
        {
            // Only X and Y are copied.
            return new Point(bod.X,bod.Y);
        }

        public static SharpMap.Geometries.Point PointNTStoSharpMap(Point bod)
        {
            return new SharpMap.Geometries.Point(bod.X, bod.Y);
        }

        #region Prevod
        private ILineString[] VypocetPruniku(ILineString[] cary)
        {
            #region generace nodovanych featur
                // Each line becomes an NTS Edge. The sweep-line index pairs up segments, and the
                // SegmentIntersector built on RobustLineIntersector records the crossings on the
                // edges. Passing true to ComputeIntersections also tests segments of the same edge
                // against each other.
                System.Collections.IList featuresMesta = new List<Edge>();


                for (int i = 0; i < cary.Length; i++)
                {
                    featuresMesta.Add(new Edge(cary[i].Coordinates));
                }


                LineIntersector vypocetniPrusekGeomLine = new RobustLineIntersector();
                GisSharpBlog.NetTopologySuite.GeometriesGraph.Index.SegmentIntersector intersectionLineSegmentFinder = new GisSharpBlog.NetTopologySuite.GeometriesGraph.Index.SegmentIntersector(vypocetniPrusekGeomLine, true, false);

                // indexer rozdeli a spocita vypocet - jako u kazdeho jiného je důležité vytvořiti si index
                GisSharpBlog.NetTopologySuite.GeometriesGraph.Index.SimpleSweepLineIntersector grafIndexMesta = new GisSharpBlog.NetTopologySuite.GeometriesGraph.Index.SimpleSweepLineIntersector();
                // One output line per input line, so indexes into geomCol still match records of
                // the working shapefile.
                LineString[] rozdeleneCary = new LineString[featuresMesta.Count];
                grafIndexMesta.ComputeIntersections(featuresMesta, intersectionLineSegmentFinder, true);
                #endregion nodovanych featur

                for (int i = 0; i < featuresMesta.Count; i++)
                {
                    ((Edge)featuresMesta[i]).IntesectionPointsToEdge();
                    // After IntesectionPointsToEdge, each edge's Coordinates are copied into a new
                    // LineString.
                    rozdeleneCary[i] = new LineString(((Edge)featuresMesta[i]).Coordinates);

                }

                return rozdeleneCary;
        }

        private ILineString[] PrevodNaLineString(IGeometry[] geometrie)
        {
            ILineString[] noveCary = new LineString[geometrie.Length];

            for (int i = 0; i < geometrie.Length; i++)
            {
                // A record that is not a MultiLineString makes this cast throw
                // InvalidCastException. Its Coordinates list all parts in order, so a two-part
                // record becomes one line joining the end of the first part to the start of the
                // second.
                MultiLineString multiCara = (MultiLineString)geometrie[i];
                
                noveCary[i] = new LineString(multiCara.Coordinates);
            }

            return noveCary;
        }
        #endregion prevod

        /// <summary>
        /// Vrati koncove body nebo geometrii - ostatni ignoruje
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
        public static IGeometry GetEndPoints(IGeometry g)
        {
            // A LineString gives its first and last coordinate, and a MultiLineString gives two
            // per part, so two parts give four points. Any other geometry gives an empty
            // MultiPoint, and a closed line yields the same coordinate twice.
            List<ICoordinate> cols = new List<ICoordinate>();

            if (g is ILineString)
            {
                ILineString ls = (ILineString)g;
                cols.Add(ls.GetCoordinateN(0));
                cols.Add(ls.GetCoordinateN(ls.NumPoints - 1));
            }

            else
                if (g is IMultiLineString)
                {
                    IMultiLineString mls = (IMultiLineString)g;
                    for (int i = 0; i < mls.NumGeometries; i++)
                    {
                        ILineString ls = (ILineString)mls.GetGeometryN(i);
                        cols.Add(ls.GetCoordinateN(0));
                        cols.Add(ls.GetCoordinateN(ls.NumPoints - 1));
                    }
                }


             return GeometryFactory.Default.CreateMultiPoint(cols.ToArray());

        }
        #region Porovnavaci metody
        /// <summary>
        /// Compares geometries as points by exact X and Y; a non-Point argument makes the cast
        /// throw InvalidCastException.
        /// </summary>
        class PorovnaniPodleSouradnic : IEqualityComparer<IGeometry>
        {

            #region IEqualityComparer<IGeometry> Members


            public bool Equals(IGeometry x, IGeometry y)
            {
                Point a = (Point)x;
                Point b = (Point)y;

                return (a.X == b.X && a.Y == b.Y);
            }

            #endregion

            #region IEqualityComparer<IGeometry> Members


            public int GetHashCode(IGeometry obj)
            {
                Point a = (Point)obj;

                // Equal points give equal hashes, as the comparer requires. Swapped coordinates
                // such as (1,2) and (2,1) share a hash but still compare unequal.
                return a.X.GetHashCode() ^ a.Y.GetHashCode();
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Prevede z bodu v mape do souřadnic souborového bodu
        /// </summary>
        /// <param name="bod"></param>
        /// <returns></returns>
        public SharpMap.Geometries.Point ImageToWorld(PointF bod)
        {
            // Uses the map's current centre, zoom and image size, so the result changes after any
            // zoom, pan, or call to DejObrazekMapy with a new size.
            return _map.ImageToWorld(bod);
        }

        public PointF WorldToImage(SharpMap.Geometries.Point bod)
        {            
            return _map.WorldToImage(bod);
        }

    }


}
