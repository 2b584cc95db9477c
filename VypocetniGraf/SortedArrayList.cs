using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VypocetniGraf {
    //dedi od rodice ArrayList (Pole dynamické délky)
    public class SortedArrayList:System.Collections.ArrayList {
        /// <summary>
        /// Replacing the comparer does not reset Sorted.
        /// </summary>
        public IComparer Comparer {
            get {
                return comparer;
            }
            set {
                comparer = value;
            }
        }

        public SortedArrayList() {
            comparer = new DefaultComparer();
        }
        //udává, zda je ArrayList setřízen
        public bool Sorted {
            get {
                return sorted;
            }
            set {
                sorted = value;
            }
        }

        public override void Sort() {
            //pokud je sorted už je setrizený
            if (this.sorted) return;

            //rodič setřídí list ArrayList.
            base.Sort(this.comparer);
            //vrácen příznak že byl setřídit
            this.sorted = true; 
        }

        public override void Sort(System.Collections.IComparer comparer) {
            //třídí se podle přijatého comparatoru, který se zároveň uloží
            this.comparer = comparer;
            base.Sort(comparer);
            this.sorted = true;
        }

        public override int IndexOf(object value) {
            return this.IndexOf(value, this.comparer);
        }

        public override int IndexOf(object value, int startIndex) {
            return this.IndexOf(value,this.comparer,startIndex,base.Count - startIndex);
        }

        public override int IndexOf(object value, int startIndex, int count) {
            return this.IndexOf(value, this.comparer, startIndex, count);
        }

        public int IndexOf(object value, System.Collections.IComparer comparer) {
            // Clearing Sorted forces a sequential search, which works with a comparer different
            // from the sort order.
            this.sorted = false;
            return IndexOf(value, comparer, 0, base.Count);
        }

        //binární hledání jen pokud je sorted true, jinak se prohledává sekvenčně
        public int IndexOf(object value, System.Collections.IComparer comparer, int startIndex, int count) {
            // Binary search is valid only when the list is ordered by the same comparer.
            if (this.sorted) return base.BinarySearch(startIndex, count, value, comparer);

            return SekvencniProhledavani(value, comparer, startIndex, count);
        }
        //sekvenční prohledávání od začátku ke konci
        private int SekvencniProhledavani(object value, System.Collections.IComparer comparer, int startIndex, int count) {
            int vysledek;
            int index = startIndex;
            // count items from startIndex are searched; -1 means not found.
            while (index < startIndex + count) {
                vysledek = comparer.Compare(base[index], value);

                if (vysledek == 0) return index;
                index++;
            }

            return -1;
        }

        //Insert na zadaný index ruší setřízení
        public override void Insert(int index, object value) {
            base.Insert(index, value);
            this.sorted = false;
        }

        //vloží hodnotu na správné místo setřízeného listu
        public int Insert(object value) {
            // The list is sorted first because the binary position search needs ordered contents.
            if (!this.sorted) Sort();
            int i = this.NajdiPozici(value);
            base.Insert(i,value);
            this.sorted = true;
            return i;
        }

        public override int Add(object value) {
            this.sorted = false;
            // Appending may break the order, so Sorted is cleared.
            return base.Add(value);
        }

        //binárně najde pozici, na kterou se má hodnota vložit
        private int NajdiPozici(object value) {
            int pocetPrvku = base.Count;
            int dolni = 0, horni = pocetPrvku - 1, stred = 0;
            int pozice = 0;
            bool hotovo = false;

            if (pocetPrvku == 0) return 0;
            if (pocetPrvku == 1) {
                // Equal items go after the existing one, so inserts among equal keys keep arrival
                // order.
                return (this.comparer.Compare(base[0], value) <= 0) ? 1 : 0;
            }
            if (this.comparer.Compare(base[0], value) > 0) return 0;
            // A value above the last item goes at the end, e.g. count 3 gives index 3.
            if (this.comparer.Compare(base[horni], value) < 0) return pocetPrvku;

            

            do {
                stred = (dolni + horni) / 2;
                if(this.comparer.Compare(base[stred],value)==0) {
                    hotovo = true;
                    pozice = stred;
                }
                else if(this.comparer.Compare(base[stred],value) < 0) {
                    dolni = stred;
                    // Returns the first slot whose item is not less than the value.
                    if(this.comparer.Compare(base[stred+1],value) >= 0) {
                        hotovo = true;
                        pozice = stred + 1;
                    }
                }

                else if(this.comparer.Compare(base[stred],value) >0) {
                    horni = stred;
                    if(this.comparer.Compare(base[stred - 1],value) < 0) {
                        hotovo = true;
                        pozice = stred;
                    }
                }
            } while (dolni <= horni && !hotovo && dolni<pocetPrvku-1);
            
            return pozice;
        }

        public override void Remove(object obj) {
            if (!this.sorted)
                //pokud neni setriden, pouzije se puvodni remove
                base.Remove(obj);
            else {
                //pokud je setrideny, prvek se najde binarne
                int i = this.BinarySearch(obj,this.comparer);
                // Binary search may land on any item with the same key, so the search goes back to
                // the first of them and removes the item itself; an absent item removes nothing.
                while (i > 0 && this.comparer.Compare(base[i - 1], obj) == 0) i--;
                for (; i >= 0 && i < base.Count && this.comparer.Compare(base[i], obj) == 0; i++) {
                    if (base[i].Equals(obj)) {
                        base.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        //atributy
        IComparer comparer;
        bool sorted;
    }

    

}
