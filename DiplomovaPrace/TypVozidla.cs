using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DiplomovaPrace
{
    /// <summary>
    /// Saved together with the collection points, so it must stay serializable.
    /// </summary>
    [Serializable]
    public class TypVozidla
    {
        // sezman typu kontejneru, ktere je dovoleno, aby daný vuz vysypaval
        private List<TypKontejneru> typKont;

        // maximalni kapacita vozu v litrech
        private double kapacita;

        // maximalni počet vyprazdovani na planovane trase
        private int pocetVysypu;
        private string nazev;

        // vrati a nasataví seznam typu kontejneru
        public List<TypKontejneru> TypKont
        {
            get { return typKont; }
            set { typKont = value; }
        }

        // vrati a nastavi kapacitu v litrech
        public double Kapacita
        {
            get { return kapacita; }
            set { kapacita = value; }
        }

        // vrati a nastavi pocet vysypu
        public int PocetVysypu
        {
            get { return pocetVysypu; }
            set { pocetVysypu = value; }
        }

        // vrati a nastavi nazev vozidla
        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        // ctor
        public TypVozidla()
        {
        }

        // ctor
        public TypVozidla(string naz, double kap, List<TypKontejneru> tk, int pVysypu)
        {
            nazev = naz;
            kapacita = kap;
            typKont = tk;
            pocetVysypu = pVysypu;
        }

        /// <summary>
        /// Throws if typKont is null, which is the case after the parameterless constructor.
        /// Example output: "A 12000l K1 K2 ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder kontejnery = new StringBuilder();
            for (int i = 0; i < typKont.Count; i++)
            {
                kontejnery.Append(typKont[i].ToString() + " ");
            }
            return nazev + " " + kapacita.ToString() + "l " + kontejnery.ToString();
        }

        /// <summary>
        /// Types are equal when their names match. Null, another type, or a null Nazev gives false.
        /// </summary>
        public override bool Equals(object typVozidla)
        {
            try
            {
                return Nazev.Equals(((TypVozidla)typVozidla).Nazev);
            }
            catch
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return nazev == null ? 0 : nazev.GetHashCode();
        }
    }    
}
