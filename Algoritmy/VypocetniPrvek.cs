/*
 * Bundles one vehicle type's calculation: the VypoctovaMatice built from the reduced matrix, the
 * list mapping its positions to global collection point indices, and the route manager that
 * Spocitej replaces with the matrix's result.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DiplomovaPrace;


namespace Algoritmy
{
    public class VypocetniPrvek
    {
        VypoctovaMatice matice;
        List<int> poleSbernychMist;
        ISpravaTras spravaTras;

        public VypoctovaMatice Matice
        {
            get { return matice; }
        }

        public List<int> PoleSbernychMist
        {
            get { return poleSbernychMist; }
        }

        public ISpravaTras SpravaTras
        {
            get { return spravaTras; }
        }


        public VypocetniPrvek(double[,] m, List<int> indexySbernychMist, ISpravaSbernychMist sm, TypVozidla tv, string[] nazevSilnic, double[] kapacityVrcholu, double[] casyObsluhy)
        {
            // The size is taken from the matrix, so indexySbernychMist must have at least this
            // many entries; only that many are copied.
            int pocetSbernychMist = m.GetLength(0);
            spravaTras = new SpravaTras(tv);          
            poleSbernychMist = new List<int>(pocetSbernychMist);

            matice = new VypoctovaMatice(m, nazevSilnic, kapacityVrcholu, casyObsluhy);
            
            for (int i = 0; i < pocetSbernychMist; i++)
            {
                poleSbernychMist.Add(indexySbernychMist[i]);
            }
        }
        public ISpravaTras Spocitej()
        {
            // The initial manager only supplies the vehicle type, and the result replaces it.
            return spravaTras = matice.SpocitejTrasy(spravaTras.Vozidlo);
        }
    }
}
