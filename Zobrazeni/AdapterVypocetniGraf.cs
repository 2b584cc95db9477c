using System;
using System.Collections.Generic;

using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

using VypocetniGraf;

namespace Zobrazeni
{
    /// <summary>
    /// Vypocetni graf nad carami ulic rozdelenymi v krizovatkach. Vrcholem je kazdy bod car,
    /// hranou kazdy usek mezi dvema sousednimi body, ohodnoceny svou delkou.
    /// </summary>
    class AdapterVypocetniGraf
    {
        private Graf graf = new Graf();
        // souradnice vrcholu podle jeho indexu v grafu a index podle souradnice
        private List<ICoordinate> souradnice = new List<ICoordinate>();
        private Dictionary<Tuple<double, double>, int> indexy = new Dictionary<Tuple<double, double>, int>();

        public void Add(ILineString[] cary)
        {
            foreach (ILineString cara in cary)
            {
                ICoordinate[] body = cara.Coordinates;

                for (int i = 0; i < body.Length - 1; i++)
                {
                    int pocatek = DejVrchol(body[i]);
                    int konec = DejVrchol(body[i + 1]);

                    // nulovy usek ani druhou hranu mezi stejnymi vrcholy graf neprijme
                    if (pocatek == konec || graf.DejVrchol(pocatek).IncVrcholy.ContainsKey(konec))
                        continue;

                    double delka = Math.Sqrt(Math.Pow(body[i + 1].X - body[i].X, 2) + Math.Pow(body[i + 1].Y - body[i].Y, 2));
                    graf.VlozHranu(new DerHrana(pocatek, konec, delka));
                }
            }
        }

        private int DejVrchol(ICoordinate bod)
        {
            int index = EdgeAtLocation(bod);

            if (index == -1)
            {
                graf.VlozVrchol(new DerVrchol());
                souradnice.Add(bod);
                index = souradnice.Count - 1;
                indexy.Add(Tuple.Create(bod.X, bod.Y), index);
            }

            return index;
        }

        public bool JePrazny()
        {
            return graf.JePrazdny();
        }

        public void Vymaz()
        {
            graf.Vymaz();
            souradnice.Clear();
            indexy.Clear();
        }

        /// <summary>
        /// Index vrcholu grafu v dane souradnici, nebo -1.
        /// </summary>
        public int EdgeAtLocation(ICoordinate bod)
        {
            int index;
            return indexy.TryGetValue(Tuple.Create(bod.X, bod.Y), out index) ? index : -1;
        }

        /// <summary>
        /// Nejkratsi cesta grafem jako cara od prvniho vrcholu ke druhemu.
        /// </summary>
        public ILineString HledejCestu(int pocatek, int konec)
        {
            List<DerVrchol> vrcholy = new List<DerVrchol>();
            List<DerHrana> hrany = new List<DerHrana>();
            List<int> indexyVrcholu = new List<int>();
            double soucet = 0;

            graf.HledejCestu(pocatek, konec, vrcholy, hrany, indexyVrcholu, ref soucet);

            // graf vraci cestu od konce k pocatku
            indexyVrcholu.Reverse();

            // cara potrebuje aspon dva body, i kdyz pocatek a konec splyvaji
            ICoordinate[] body = new ICoordinate[Math.Max(indexyVrcholu.Count, 2)];
            for (int i = 0; i < body.Length; i++)
                body[i] = souradnice[indexyVrcholu[Math.Min(i, indexyVrcholu.Count - 1)]];

            return new LineString(body);
        }
    }
}
