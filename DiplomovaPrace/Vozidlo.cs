/*
 * Represents a vehicle: its type, display colour, name, X/Y position and active and assigned
 * flags. Equality and hashing use the name only, against any IVozidlo. ToString shows the name,
 * the type's capacity and its container types.
 */
using System;
using System.Drawing;

namespace DiplomovaPrace
{
    [Serializable]
    public class Vozidlo :IVozidlo
    {
        /// <summary>
        /// The initializer gives every constructor a type object. The two-argument constructor then
        /// replaces it with the one passed in.
        /// </summary>
        private TypVozidla typVozu = new TypVozidla();
        private Color barva;
        private string nazev;
        private double x;
        private double y;
        private bool aktivni;
        private bool prirazeno;

        public bool Prirazeno
        {
            get { return prirazeno; }
            set { prirazeno = value; }
        }

        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        public TypVozidla TypVozu
        {
            get { return typVozu; }
            set { typVozu = value; }
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public Color Barva
        {
            get { return barva; }
            set { barva = value; }
        }

        public bool Aktivni
        {
            get { return aktivni; }
            set { aktivni = value; }
        }
        
        public Vozidlo()
        {
            // Only this constructor sets a capacity, 60.0 litres.
            typVozu.Kapacita = 60.0;
        }

        public Vozidlo(string naz)
        {
            nazev = naz;
        }
        
        public Vozidlo (string nazev, TypVozidla typVozu)
        {
            this.nazev = nazev;
            this.typVozu = typVozu;
            // Only this constructor sets a colour. The others leave the default empty Color.
            barva = System.Drawing.Color.AntiqueWhite;
        }

        public override string ToString()
        {
            // The container types are listed as in TypVozidla.ToString; a type made without them
            // lists none.
            return nazev + " " + typVozu.Kapacita.ToString() + "l " + (typVozu.TypKont == null ? "" : string.Join(" ", typVozu.TypKont)); 
        }

        /// <summary>
        /// Vehicles are equal when their names match, whatever their type, colour or position.
        /// </summary>
        public override bool Equals(object voz)
        {
            return this.Nazev.Equals(((IVozidlo)voz).Nazev);
        }
        public override int GetHashCode()
        {
            // A null name hashes to 0, and equal names give equal hashes, in line with Equals.
            return nazev == null ? 0 : nazev.GetHashCode();
        }
    }
}
