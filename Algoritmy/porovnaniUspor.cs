/*
 * Orders savings entries for sorting: entries with NaStejneSilnici set come before those without
 * it, and within each group larger Uspory comes first.
 */
using System.Collections.Generic;
using System.Collections;

namespace Algoritmy
{
    class porovnaniUspor:IComparer
    {

        #region funkce pro SORT() // metoda pouzivana pro razeni uspor
        /// <summary>
        /// Both arguments are cast to prvekMaticeUspor, so other types throw InvalidCastException.
        /// For example, A on the same street with savings 5 against B not on the same street with
        /// savings 10 gives -1, so A sorts first.
        /// </summary>
        public int Compare(object prvek1, object prvek2)
        {
            if ((((prvekMaticeUspor)prvek1).NaStejneSilnici && ((prvekMaticeUspor)prvek2).NaStejneSilnici)
                 || (!((prvekMaticeUspor)prvek1).NaStejneSilnici && !((prvekMaticeUspor)prvek2).NaStejneSilnici))
            {
                // Reversed comparison, so that Sort yields descending savings.
                if (((prvekMaticeUspor)prvek1).Uspory > ((prvekMaticeUspor)prvek2).Uspory)
                    return -1;
                else if (((prvekMaticeUspor)prvek1).Uspory == ((prvekMaticeUspor)prvek2).Uspory)
                    return 0;
                else
                    return 1;
            }
            else if ((((prvekMaticeUspor)prvek1).NaStejneSilnici) && !(((prvekMaticeUspor)prvek2).NaStejneSilnici))
            {
                return -1;
            }
            else if (!(((prvekMaticeUspor)prvek1).NaStejneSilnici) && (((prvekMaticeUspor)prvek2).NaStejneSilnici))
            {
                return 1;
            }
            else
                return 0;
        }
        #endregion

    }
}
