/*
 * Prepares and runs the route calculation separately for each vehicle type. RozdelVypocet chooses
 * the collection points each vehicle type serves and builds a reduced distance matrix, capacities,
 * service times and street names for them, then stores one VypocetniPrvek per type. SpocitejTrasy
 * must be called afterwards: it runs each element, maps the route vertices from positions in the
 * reduced matrix back to global collection point indices, and returns the route managers. The date
 * of the last non-plan selection is held in datumVyberu, which is loaded from datum.bin by the
 * constructor and rewritten by RozdelVypocet.
 */
using System;

using System.Collections.Generic;
using DiplomovaPrace;
using System.Windows.Forms;


namespace Algoritmy
{
    public class SpravaVypocetnichPrvku:ISpravaVypoctu
    {
        List<VypocetniPrvek> prvky;

        /// <summary>
        /// Day of the last non-plan selection; RozdelVypocet refuses another non-plan run on the
        /// same calendar day.
        /// </summary>
        DateTime datumVyberu;

        public List<VypocetniPrvek> Prvky
        {
            get { return prvky; }
        }

        public DateTime DatumVyberu
        {
            get { return datumVyberu; }
            set { datumVyberu = value; }

        }

        public SpravaVypocetnichPrvku()
        {
            prvky = new List<VypocetniPrvek>();
            // The path is relative to the process's current working directory.
            System.IO.DirectoryInfo slozka = new System.IO.DirectoryInfo(@"../../Nastaveni");
            if (System.IO.File.Exists(slozka.FullName + "/datum.bin"))
            {
                 using (System.IO.FileStream fs = new System.IO.FileStream(slozka.FullName + "/datum.bin", System.IO.FileMode.Open))
                 using (System.IO.BinaryReader br = new System.IO.BinaryReader(fs))
                  {
                     // The stored date is the last selection run, so RozdelVypocet turns a repeated
                     // run on that day into a plan run, as before the restart.
                     datumVyberu = DateTime.FromBinary(br.ReadInt64());
                  }
            }
            else
            {
               // Without a saved file this defaults to yesterday, so the first non-plan run today
               // is not refused.
               datumVyberu = DateTime.Now.AddDays(-1);
            }
        }
        private void PridejPrvek(VypocetniPrvek p)
        {
            prvky.Add(p);
        }
        private void OdeberPrvek(VypocetniPrvek p)
        {
            prvky.Remove(p);
        }


        /// <summary>
        /// Metoda spočítá potřebné typy tras jednotlivých typů vozidel
        /// </summary>
        public List<ISpravaTras> SpocitejTrasy()
        {
            // Before RozdelVypocet has run the list is empty, so an empty list is returned.
            List<ISpravaTras> spravyTras = new List<ISpravaTras>();       
            for (int i = 0; i < prvky.Count; i++)
            {        
                prvky[i].Spocitej();
            }

            // This must follow every Spocitej call, because the routes it produces still hold
            // positions in the reduced matrix.
            PrevedIndexy();

            for (int i = 0; i < Prvky.Count; i++) 
            {
                spravyTras.Add(Prvky[i].SpravaTras);
            }
           
            return spravyTras;
        }

        /// <summary>
        /// Length of a closed tour from vertex 0 through the route and back to 0. For example,
        /// [2,5] gives d[0,2]+d[2,5]+d[5,0]. An empty array throws, and the indices must use the
        /// same numbering as the matrix.
        /// </summary>
        public double SpocitejKM(int[] trasa, double[,] distancniMatice)
        {
            double vzdalenost;
            vzdalenost = distancniMatice[0, trasa[0]];
            int i;
            for (i = 0; i < trasa.Length-1; i++)
            {
                vzdalenost += distancniMatice[trasa[i], trasa[i + 1]];
            }
            vzdalenost += distancniMatice[trasa[i], 0];
            return vzdalenost;
        }

        /// <summary>
        /// Replaces each local position k in a route with PoleSbernychMist[k]. For example, with
        /// PoleSbernychMist [0,4,9], route [1,2] becomes [4,9]. Values are read from a copied array
        /// and written through VratTrasu into the stored route.
        /// </summary>
        private void PrevedIndexy()
        {
            for (int i = 0; i < Prvky.Count; i++)
            {
                for (int j = 0; j < Prvky[i].SpravaTras.PocetTras; j++)
                {
                    int[] trasa = new int[Prvky[i].SpravaTras.DejTrasu(j).Length];
                    for (int k = 0; k < trasa.Length; k++)
                    {
                        trasa[k] = Prvky[i].SpravaTras.DejTrasu(j)[k];                   
                    }
                    for (int k = 0; k < trasa.Length; k++)
                    {
                        
                        Prvky[i].SpravaTras.VratTrasu(j).SeznamVrcholu[k] = Prvky[i].PoleSbernychMist[trasa[k]];
                        

                    }
                }
            }
        }


        /// <summary>
        /// Metoda určí velikost seznamu prvků a připraví potřebná data pro počítání typů tras
        /// </summary>

        
        public bool RozdelVypocet(ISpravaSbernychMist sbernaMista,
                                             double[,] distancniMatice,
                                             SpravaTypKontejneru typyKontejneru,
                                             SpravaTypuVozidel typyVozidel,
                                             DateTime datum, bool plan)
        {

            // Weekend dates abort with an exception before anything is written or selected.
            if (datum.DayOfWeek == DayOfWeek.Sunday || datum.DayOfWeek == DayOfWeek.Saturday)
            {
                throw new ApplicationException("Tento den se nejezdí");
            }

            // Plan runs skip both the date file and the same-day check.
            if (!plan)
            { // kontrola datumu posledního výběru

                System.IO.DirectoryInfo slozka = new System.IO.DirectoryInfo(@"../../Nastaveni");

                // The date of this run is written before the comparison below; a repeated run on
                // the same day writes the same date.
                using (System.IO.FileStream fs = new System.IO.FileStream(slozka.FullName + "/datum.bin", System.IO.FileMode.Create))
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
                 {
                    bw.Write(datum.ToBinary());
                 }

                // The calendar day is compared, so a time of day later on the same day also counts
                // as already collected.
                if (datum.Date == datumVyberu.Date)
                {
                    return false;
                }
                // Updates the date held in memory; the file was already written above.
                datumVyberu = datum;
            }

            int pocetSbernychMist;
            // Holds, for each vehicle type, the global indices of the collection points it will
            // serve.
            List<int>[] sbernaMistaProSpravuTras = new List<int>[typyVozidel.Pocet];



            for (int i = 0; i < typyVozidel.Pocet; i++)
            {
                sbernaMistaProSpravuTras[i] = new List<int>(); 
            }

            for (int i = 0; i < typyVozidel.Pocet; i++)
            {
                // Point 0 is always first, so it sits at row 0 of every reduced matrix, the start
                // and end used by SpocitejKM.
                sbernaMistaProSpravuTras[i].Add(0);
                // Starts at 1, so point 0 is never checked for containers.
                for (int j = 1; j < sbernaMista.SeznamSbernychMist.Count; j++)
                {
                    foreach (var item in sbernaMista.SeznamSbernychMist[j].Kontejner)
                    {
                        for (int k = 0; k < typyVozidel.TypyVozidel[i].TypKont.Count; k++)
                        {
                            if (typyVozidel.TypyVozidel[i].TypKont[k].Equals(item.Key))
                            {
                                // A point is included when NastavPosledniVyber returns true for at
                                // least one container type the vehicle carries. The Contains check
                                // keeps the point from being listed twice when several types
                                // match.
                                if (sbernaMista.SeznamSbernychMist[j].NastavPosledniVyber(datum, item.Key, plan))
                                {
                                    if (!sbernaMistaProSpravuTras[i].Contains(j))
                                    {
                                        sbernaMistaProSpravuTras[i].Add(j);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Replaces any elements left from an earlier call.
            prvky = new List<VypocetniPrvek>(typyVozidel.Pocet);
            for (int i = 0; i < typyVozidel.Pocet; i++)
            {
                double[] kapacityVrcholu;
                double[] casyObsluhy;
                string[] nazvySilnic;
                double[,] matice;
                // The count includes point 0.
                pocetSbernychMist = sbernaMistaProSpravuTras[i].Count;
                nazvySilnic = new string[pocetSbernychMist];
                kapacityVrcholu = new double[pocetSbernychMist];
                casyObsluhy = new double[pocetSbernychMist];
                for (int j = 0; j < pocetSbernychMist; j++)
                {
                    kapacityVrcholu[j] = 0;
                    casyObsluhy[j] = 0;

                }
                matice = new double[pocetSbernychMist,pocetSbernychMist];
                for (int j = 0; j < pocetSbernychMist; j++)
                {
                    for (int k = 0; k < pocetSbernychMist; k++)
                    {
                        // Local positions map to global ones through the list. For example, with
                        // the list [0,4,9], matice[1,2] = distancniMatice[4,9].
                        matice[j, k] = distancniMatice[sbernaMistaProSpravuTras[i][j], sbernaMistaProSpravuTras[i][k]];
                    }
                    nazvySilnic[j] = sbernaMista.SeznamSbernychMist[sbernaMistaProSpravuTras[i][j]].Majitel.Ulice;
                    Dictionary<TypKontejneru, IKontejner> kont = sbernaMista.SeznamSbernychMist[sbernaMistaProSpravuTras[i][j]].DejKontejnery(typyVozidel.TypyVozidel[i]);
                    foreach (var item in kont)
                    {
                        kapacityVrcholu[j] += item.Key.Obsah;
                        // Capacities and service times are summed over the point's containers for
                        // this vehicle type; a DobaObsluhy of 30 adds 0.5.
                        casyObsluhy[j] += item.Key.DobaObsluhy / 60d;
                    }
                }
                prvky.Add(new VypocetniPrvek(matice, sbernaMistaProSpravuTras[i], sbernaMista, typyVozidel.TypyVozidel[i], nazvySilnic, kapacityVrcholu, casyObsluhy));
            } 
            


           
            // True means the elements were rebuilt; false comes only from the same-day check.
            return true;
        }

       
    }
}
