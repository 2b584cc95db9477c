/*
 * Keeps an ordered list of routes for one vehicle type, each route being a sequence of vertex
 * indices drawn in a colour from a fixed palette. Colour indices wrap modulo the palette length.
 * Add methods return the position of the new route. SpojTrasy joins two routes end to end and puts
 * the result at the lower of their two positions, so routes after the higher position move down by
 * one. The copy constructor rebuilds every route from another manager's vertex arrays and assigns
 * colours by position rather than copying them.
 */
using System;

using System.Collections.Generic;
using System.Drawing;

using DiplomovaPrace;
using System.Windows.Forms;

namespace Algoritmy
{
    [Serializable]
    public class SpravaTras : ISpravaTras
    {
        /// <summary>
        /// Palette of 14 colours; every caller reduces its colour index modulo this length, so for
        /// example colour index 16 becomes 2, which is Purple.
        /// </summary>
        private Color[] barvy = {Color.Blue,
                                      Color.Red,
                                      Color.Purple,
                                      Color.DarkOrange,
                                      Color.FromArgb(6,242,251),
                                      Color.FromArgb(255,255,0),
                                      Color.FromArgb(255,0,102),
                                      Color.Yellow,
                                      Color.FromArgb(116,37,72),
                                      Color.FromArgb(45,37,116),
                                      Color.FromArgb(28,103,27),
                                      Color.DarkMagenta,
                                      Color.DeepSkyBlue,
                                      Color.Orange };

        
        TypVozidla vozidlo;
        List<ITrasa> seznamTras;

        public TypVozidla Vozidlo
        {
            get { return vozidlo; }
        }

        public int PocetTras
        {
            get { return seznamTras.Count; }
        }

        /// <summary>
        /// Does no wrapping itself, so the index must already be between 0 and the palette length
        /// minus one.
        /// </summary>
        private Color DejBarvu(int i)
        {
            return barvy[i];
        }

        /// <summary>
        /// vozidlo is set by this constructor; the copy constructor takes it from the copied manager.
        /// </summary>
        public SpravaTras(TypVozidla tv)
        {
            try
            {
                vozidlo = tv;
                seznamTras = new List<ITrasa>();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Each copied route is built from the array returned by DejTrasu, which is a separate
        /// array. The route at position i gets palette colour i, wrapping after the last colour.
        /// </summary>
        public SpravaTras(SpravaTras st)
        {
            vozidlo = st.vozidlo;
            seznamTras = new List<ITrasa>();
            Color c;
            for (int i = 0; i < st.PocetTras; i++) 
            {
                // Wraps positions past the palette, so route 15 gets colour 1 (Red); below the
                // palette length both branches give the same colour.
                if (i >= barvy.Length)
                {
                    c = DejBarvu(i % barvy.Length);
                }
                else
                {
                    c = DejBarvu(i);              
                }
                seznamTras.Add(new Trasa(st.DejTrasu(i),c));
            }
        }

        /// <summary>
        /// The returned position stays valid only until SpojTrasy removes routes before it.
        /// </summary>
        public int PridejTrasuDvaVrcholy(int[] indexyVrcholu, int indexBarvy)
        {
            // Only indices at or above the palette length are reduced, so 20 becomes 6.
            if (indexBarvy >= barvy.Length)
                indexBarvy %= barvy.Length;          
            Trasa nova = new Trasa(indexyVrcholu, DejBarvu(indexBarvy));
            seznamTras.Add(nova);

            return seznamTras.Count - 1;
        }

        /// <summary>
        /// Creates a one-vertex route and stores its driving time along with it.
        /// </summary>
        public int PridejTrasuJedenVrchol(int indexVrcholu, double casJizdy, int indexBarvy)
        {
            if (indexBarvy >= barvy.Length)
                indexBarvy %= barvy.Length;
           
            Trasa nova = new Trasa(DejBarvu(indexBarvy));
            nova.PridejVrchol(indexVrcholu);
            nova.DobaJizdy = casJizdy;
            seznamTras.Add(nova);

            return seznamTras.Count - 1;
        }

        /// <summary>
        /// indexyVrcholu holds the two vertices being linked. Both routes are oriented so that
        /// trasa2 ends at its linking vertex and trasa1 starts at its own, and then trasa2 is
        /// concatenated with trasa1. For example, trasa1 [3,5], trasa2 [7,2] and vertices {5,7}:
        /// trasa1 ends at 5, so it becomes [5,3]; trasa2 starts at 7, so it becomes [2,7]; the
        /// result is [2,7,5,3].
        /// </summary>
        public int  SpojTrasy(int trasa1,int trasa2, int[] indexyVrcholu, int indexBarvy)
        {
            if (indexBarvy >= barvy.Length)
                indexBarvy %= barvy.Length;


            Trasa spojeni = new Trasa(DejBarvu(indexBarvy));
            // Lengths are read before any reversal, which does not change them.
            int pocetVrcholuTrasa1 = seznamTras[trasa1].SeznamVrcholu.Count,
                pocetVrcholuTrasa2 = seznamTras[trasa2].SeznamVrcholu.Count;
            
            // Only trasa1's first and last vertices are matched; if neither end matches, no route
            // is reversed. The reversals change the stored lists in place.
            if (seznamTras[trasa1].SeznamVrcholu[0] == indexyVrcholu[0])
            {
                if (seznamTras[trasa2].SeznamVrcholu[0] == indexyVrcholu[1])
                    seznamTras[trasa2].SeznamVrcholu.Reverse();
            }
            else if (seznamTras[trasa1].SeznamVrcholu[0] == indexyVrcholu[1])
            {
                if (seznamTras[trasa2].SeznamVrcholu[0] == indexyVrcholu[0])
                    seznamTras[trasa2].SeznamVrcholu.Reverse();
            }
            else if (seznamTras[trasa1].SeznamVrcholu[pocetVrcholuTrasa1 - 1] == indexyVrcholu[0])
            {
                seznamTras[trasa1].SeznamVrcholu.Reverse();
                if (seznamTras[trasa2].SeznamVrcholu[0] == indexyVrcholu[1])
                    seznamTras[trasa2].SeznamVrcholu.Reverse();
            }
            else if (seznamTras[trasa1].SeznamVrcholu[pocetVrcholuTrasa1 - 1] == indexyVrcholu[1])
            {
                seznamTras[trasa1].SeznamVrcholu.Reverse();
                if (seznamTras[trasa2].SeznamVrcholu[0] == indexyVrcholu[0])
                    seznamTras[trasa2].SeznamVrcholu.Reverse();
            }

            // Positions below the length of trasa2 copy trasa2, and the rest copy trasa1 shifted
            // by that length.
            for (int i = 0; i < (pocetVrcholuTrasa1 + pocetVrcholuTrasa2); i++)
            {
                if (i < pocetVrcholuTrasa2)
                    spojeni.PridejVrchol(seznamTras[trasa2].SeznamVrcholu[i]);
                else            
                    spojeni.PridejVrchol(seznamTras[trasa1].SeznamVrcholu[i - pocetVrcholuTrasa2]);
                   

            }
            //smazáni trasy 
            if (trasa1 > trasa2)
            {
                // The higher position is removed first so that the lower position still points at
                // the other route. Routes between the two positions end up where they were.
                seznamTras.RemoveAt(trasa1);
                seznamTras.RemoveAt(trasa2);
                seznamTras.Insert(trasa2, spojeni);
                return trasa2;
            }
            else
            {
                seznamTras.RemoveAt(trasa2);
                seznamTras.RemoveAt(trasa1);
                seznamTras.Insert(trasa1, spojeni);
                return trasa1;
            
            }
        }

        
        

        /// <summary>
        /// Returns a new array, so changing it does not touch the stored route; PrevedIndexy writes
        /// through VratTrasu instead.
        /// </summary>
        public int[] DejTrasu(int index)
        {
            return (seznamTras[index].SeznamVrcholu.ToArray());
        }

        public ITrasa VratTrasu(int index)
        {
            return (seznamTras[index]);
        }

        /// <summary>
        /// If the connecting vertex is currently first, the route is reversed so that it is last
        /// before the route's own PridejVrchol adds the new vertex.
        /// </summary>
        public void PridejVrchol(int indexVrcholu, int indexTrasy, int indexNavazujicihoVrcholu)
        {
            if (seznamTras[indexTrasy].SeznamVrcholu[0] == indexNavazujicihoVrcholu)
            {
                seznamTras[indexTrasy].SeznamVrcholu.Reverse();
            }
            seznamTras[indexTrasy].PridejVrchol(indexVrcholu);
        }

        /// <summary>
        /// Linear search that returns the first route whose vehicle equals vuz, or null if no route
        /// matches.
        /// </summary>
        public ITrasa DejTrasuVozu(IVozidlo vuz) 
        {
            for (int i = 0; i < seznamTras.Count; i++)
            { 
                if (seznamTras[i].Vozidlo.Equals(vuz))
                {
                    return seznamTras[i];
                }
            }
            return null;
        }
    }
}
