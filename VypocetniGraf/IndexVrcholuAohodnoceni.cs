using System;
using System.Collections.Generic;
using System.Collections;

namespace VypocetniGraf {
    /// <summary>
    /// Queue entry pairing a vertex index with its tentative distance; the graph orders entries by
    /// distance and looks them up by index.
    /// </summary>
    class IndexVrcholuAohodnoceni {
        private double ohodnoceni;
        private int indexVrcholu;
        public IndexVrcholuAohodnoceni(double ohodnoceni, int indexVrcholu) {
            this.ohodnoceni = ohodnoceni;
            this.indexVrcholu = indexVrcholu;
        }
        public double Ohodnoceni {
            get {
                return ohodnoceni;
            }
            set {
                ohodnoceni = value;
            }
        }

        public int IndexVrcholu {
            get {
                return indexVrcholu;
            }
            set {
                indexVrcholu = value;
            }
        }
        //Comparer PodleOhodnoceni
        public static IComparer PodleOhodnoceni {
            get {
                return new PorovnaniPodleOhodnoceni();
            }
        }
        //Comparer PodleIndexu
        public static IComparer PodleIndexu {
            get {
                return new PorovnaniPodleIndexu();
            }
        }

        private class PorovnaniPodleOhodnoceni : IComparer {
            //obj1 - Object to compare. obj2 - Object to compare
            //Returns a value indicating the result of the comparison.
            public int Compare(object obj1, object obj2) {
                //o ŘÁDEK NÍŽE PŘEVÁDÍME "ZÁMĚRNĚ" ARGUMENTY NA TYP KTERÉHO CHCEME AKTUÁLNĚ PORADOVAT
                //DÍKY TOMU NĚKOLIKA TŘÍDÁM ZMĚNÍME ALGORITMUS POROVNÁVÁNÍ JEN ZMĚNOU PARAMETRU IComparator comparer
                IndexVrcholuAohodnoceni prvni = (IndexVrcholuAohodnoceni)obj1;
                IndexVrcholuAohodnoceni druhy = (IndexVrcholuAohodnoceni)obj2;
                // Equal distances compare as 0, so their relative order is not defined.
                return prvni.ohodnoceni.CompareTo(druhy.ohodnoceni);
            }
        }

        private class PorovnaniPodleIndexu : IComparer {
            public int Compare(object obj1, object obj2) {
                // Used for sequential search, because the queue is sorted by distance, not index.
                return ((IndexVrcholuAohodnoceni)obj1).indexVrcholu.CompareTo(((IndexVrcholuAohodnoceni)obj2).indexVrcholu);
            }
        }
    }
}
