using System.Collections.Generic;
using GeoAPI.Geometries;
using System.Drawing;

namespace DiplomovaPrace
{
    public interface ITrasa
    {
        // indexy dle nichz se bude prehledavat seznam vsech vrcholu (smetnich kosu)
        // prochazet se budou pouze platne
        List<int> SeznamVrcholu { get; }
        /// <summary>
        /// The index refers to the full list of collection points, not to a position within this
        /// route.
        /// </summary>
        void PridejVrchol(int index);

        #region zbarveni trasy
            string Nazev // nazev trasy
            {
                get;
                set;
            }

            bool Zobrazena // zobrazeni trasy na mape
            {
                get;
                set;
            }

            /// <summary>
            /// Read-only here. The colour comes from the assigned vehicle's record.
            /// </summary>
            Color Barva // barva reprezentujici dany vuz v SQL --> zde je na ni odkaz      
            {
                get;
            }

            IVozidlo Vozidlo // predstavuje vozidlo na webove databazi
            {
                get;
                set;
            }
        #endregion

        // doba jizdy trasou
        double DobaJizdy
        {
            get;
            set;
        }
    }
}
