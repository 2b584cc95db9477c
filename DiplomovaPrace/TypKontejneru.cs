/*
 * Describes a kind of container: its name, its volume in litres, its service time and whether it
 * is assigned. Equality and hashing use only the name and the volume. The class is serializable,
 * so it can be stored in the binary settings files.
 */
using System;


namespace DiplomovaPrace
{
    [Serializable]
    
    public class TypKontejneru //K
    {
        private string nazev;
        private double obsah; //objem v litrech
        private double dobaObsluhy;
        private bool prirazen;

        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        //objem kontejneru v litrech
        public double Obsah
        {
            get { return obsah; }
            set { obsah = value; }
        }

        public double DobaObsluhy
        {
            get { return dobaObsluhy; }
            set { dobaObsluhy = value; }
        }

        public bool Prirazen
        {
            get { return prirazen; }
            set { prirazen = value; }
        }

        public TypKontejneru()
        {
            nazev = "";
            obsah = 0.0;
            // The default service time is 1.0, not zero.
            dobaObsluhy = 1.0;
            prirazen = false;
        }

        public TypKontejneru(string naz, double obs, double dObsluhy, bool prirazen)
        {
            nazev = naz;
            obsah = obs;
            dobaObsluhy = dObsluhy;
            this.prirazen = prirazen;
        }
        public override string ToString()
        {
            return nazev + " " + obsah.ToString(); 
        }

        /// <summary>
        /// A non-TypKontejneru argument, a null argument or a null name throws inside the try, and
        /// the method then returns false.
        /// </summary>
        public override bool Equals(object typKont)
        {
            try
            {
                return nazev.Equals(((TypKontejneru)typKont).nazev) && obsah.Equals(((TypKontejneru)typKont).obsah);
            }
            catch { return false; }
             
        }
        public override int GetHashCode()
        {
            // The volume is truncated to int, e.g. 120.5 gives 120. Any volume below 1 makes the
            // hash 0.
            return nazev.GetHashCode() * (int)obsah;
        }
    }
}
