using System;
using System.Collections.Generic;

namespace VypocetniGraf {
    public class Graf:ADTgraf {
        public delegate void Vypis(string text);

        //nastaví ohodnocení jednotlivých vrchlu. Poznámka! Nemusí to byt konec grafu. Nastaví ho od
        //počatečního bodu dokud nedojde na konec
        public void OhodnotVrcholy(int indexVrcholu,int indexKonVrchol, bool[] poleProslych) {
            /*Do pole poleProslych[] se zaznamena navštívení daného vrcholu, aby se zabránilo jeho vícenásobnému projití
             Index poleProslych = index vrcholu v poli vrcholu grafu
            */
            poleProslych[indexVrcholu] = true;

            //Tento SortedArrayList nám udává které vrcholy jsou na řadě ke zpracování 
            //(setrizené vzestupne podle ohodnoceni)
            SortedArrayList dosazitelneVrcholy = new SortedArrayList();
            dosazitelneVrcholy.Comparer = IndexVrcholuAohodnoceni.PodleOhodnoceni ;

            //pokud jsme nedošli na konec a je pro nás dosažitelný vrchol tak pokračujeme 
            while(!poleProslych[indexKonVrchol]&& indexVrcholu != -1) {
                // Every vertex reached here must be a DerVrchol and every edge a DerHrana, or the
                // casts throw.
                DerVrchol aktualniVrchol = (DerVrchol)poleVrcholu[indexVrcholu];

                //prochazi se pouze vrcholy primo dosazitelne z aktualniho vrcholu
                foreach(KeyValuePair<int,Hrana> kp in aktualniVrchol.IncVrcholy) {

                    DerHrana derHrana = (DerHrana)kp.Value;
                    int indexSousVrchol = kp.Key;
                    
                    DerVrchol sousVrchol = (DerVrchol)poleVrcholu[indexSousVrchol];

                    //pokud nas aktualni vrchol + ohodnoceni hrany na ktere stojim je mensi nez ohodnoceni vrcholu,
                    //na ktery bych dal prejit (automaticky hleda i vrchol na druhem konci hrany)
                    if(aktualniVrchol.Ohodnoceni + derHrana.Ohodnoceni < sousVrchol.Ohodnoceni) {
                        //setřídění vrcholů k prošlapání v arraylistu, ale za podmínky 
                        //že jsme ho už nenavštívili; pokud není nekonečný (tedy už je v seznamu), jen se přehodnotí
                        if (!poleProslych[indexSousVrchol]) {
                            // A finite, unvisited distance means the neighbour is already queued,
                            // so its entry is updated in place and the list resorted rather than
                            // added twice.
                            if (sousVrchol.Ohodnoceni != double.PositiveInfinity) {
                                // The lookup compares by index only; the 0 distance in the probe
                                // is ignored.
                                IndexVrcholuAohodnoceni polozkaFronty = (IndexVrcholuAohodnoceni)dosazitelneVrcholy[dosazitelneVrcholy.IndexOf(new
                                    IndexVrcholuAohodnoceni(0,indexSousVrchol),IndexVrcholuAohodnoceni.PodleIndexu)];
                                polozkaFronty.Ohodnoceni = aktualniVrchol.Ohodnoceni + derHrana.Ohodnoceni;
                                dosazitelneVrcholy.Sorted = false;
                                dosazitelneVrcholy.Sort();
                            }
                            else {
                                // Insert keeps the queue ordered by distance so the cheapest
                                // vertex is always at position 0.
                                dosazitelneVrcholy.Insert(new IndexVrcholuAohodnoceni(
                                    aktualniVrchol.Ohodnoceni + derHrana.Ohodnoceni, indexSousVrchol));
                            }
                            
                        }

                        //stejne jako pri if (i < mezihodnota) { min = i; } (min Algoritmus)
                        sousVrchol.Ohodnoceni = aktualniVrchol.Ohodnoceni + derHrana.Ohodnoceni;
                    }
                }

                // The vertex is final once its neighbours are relaxed.
                poleProslych[indexVrcholu] = true;

                //přemístí se na vrchol s nejmenším ohodnocením, pokud už žádný není, končí se
                if (dosazitelneVrcholy.Count != 0) {
                    // The loop condition stops before the target is popped again, so this guard
                    // only matters on the first pass when start equals target.
                    if (indexVrcholu != indexKonVrchol) {
                        indexVrcholu = ((IndexVrcholuAohodnoceni)dosazitelneVrcholy[0]).IndexVrcholu;
                        dosazitelneVrcholy.RemoveAt(0);
                    }
                }
                else {
                    // An empty queue means no reachable vertex is left; the caller detects an
                    // unreached target by its infinite distance.
                    break;
                }
            }
        }

        //bude hledat cestu od počátečního vrcholu
        public void HledejCestu(int indexPocatecni, int indexKoncovy, List<DerVrchol> cestaVrcholy, List<DerHrana> cestaHrany, List<int> indexyVrcholu, ref double soucetOhodnoceni) {
            //nastavení všech vrcholů na nekonečno
            if(pocitano) {
                // Distances from an earlier search would otherwise block relaxation, so all
                // vertices are reset before a repeat search.
                for (int i = 0; i < Mohutnost(); i++) {
                    ((DerVrchol)poleVrcholu[i]).Ohodnoceni = double.PositiveInfinity;
                }
            }

            pocitano = true;
            //zkratky pro vrcholy
            DerVrchol pocatek = (DerVrchol)poleVrcholu[indexPocatecni];
            DerVrchol konec = (DerVrchol)poleVrcholu[indexKoncovy];

            //nastavení možnosti projítí pro 0-vý vrchol
            pocatek.Ohodnoceni = 0;

            //ohodnocení vrcholů od počátečního vrcholu
            bool[] prosliVrcholy = new bool[Mohutnost()];
            // Only visits vertices until the target is final, so other vertices may keep partial
            // distances.
            OhodnotVrcholy(indexPocatecni, indexKoncovy, prosliVrcholy);

            // Still infinite means no route exists; the output lists are left empty.
            if (konec.Ohodnoceni == double.PositiveInfinity) throw new Exception("Nebylo mozne dosahnout na koncovy vrchol \n GRAF JE NESPOJITY");

            //naplní se cesta od konce počátku a nastavuje se součet vah vyjitých vrcholů
            DerVrchol aktualni = konec;
            soucetOhodnoceni = 0;

            
            // The path is built from the target back to the start, so all three lists run
            // end-to-start.
            cestaVrcholy.Add(aktualni);
            indexyVrcholu.Add(indexKoncovy);
            do {
                foreach (KeyValuePair <int,Hrana> kp in aktualni.IncVrcholy) {
                    DerVrchol sousedni = (DerVrchol)poleVrcholu[kp.Key];
                    DerHrana hrana = (DerHrana)kp.Value;


                    // A neighbour lies on the shortest path when its distance plus the edge weight
                    // equals the current distance, e.g. 9 - 4 = 5.
                    double mezihodnota = aktualni.Ohodnoceni - hrana.Ohodnoceni;
                    // jelikož neni hledan jen nejlepsi výsledek může více vyjít více hledaných hodnot,
                    //kvůli tomu je hodnota lehce "zvětšena" 
                    // A vertex already on the path is skipped, so an edge of weight zero does not
                    // lead back to it.
                    if(Math.Abs(mezihodnota - sousedni.Ohodnoceni) < 0.01 && !cestaVrcholy.Contains(sousedni)) {
                        cestaVrcholy.Add(sousedni);
                        cestaHrany.Add(hrana);
                        // The total is the sum of traversed edge weights, which matches the
                        // target's distance.
                        soucetOhodnoceni = soucetOhodnoceni + hrana.Ohodnoceni;
                        aktualni = sousedni;
                        indexyVrcholu.Add(kp.Key);
                        // One step per pass: the remaining neighbours belong to the previous vertex.
                        break;
                    }

                }
            } while (aktualni != pocatek);
            
        }

        // zakladni prohlidka grafu
        public override void Prohlidka() {

        }
        // vlastní realizace prohlídky grafu, do vstupního parametru se vkládá delegát,
        // který se zavolá pokaždé, když se má vypsat text

        public void Prohlidka(Vypis vypis) {
            int i = 0;
            foreach (DerVrchol dv in poleVrcholu) {
                vypis(
                    "Vrchol ["+(i+1)+"]: "+dv.Ohodnoceni+"\n"
                );
                vypis("\tIncidujici prvky: \n");
                foreach (KeyValuePair<int,Hrana> v in dv.IncVrcholy) {
                    // Printed neighbour indices are zero-based while the heading uses i+1.
                    vypis(
                            "\t\t Vrchol ["+v.Key+"]: "+ poleVrcholu[v.Key]+"\n"
                        );
                }
                vypis("\n");
                i += 1;
            }
        }
        /// <summary>
        /// Set after the first search so later searches reset distances first.
        /// </summary>
        bool pocitano  = false;
    }
}
