/*
 * Holds one container at a collection point: its type, a pickup frequency code from 1 to 5, and
 * two timestamps kept apart, the last actual pickup and the last planned one.
 * SberneMisto.NastavPosledniVyber reads these timestamps and moves them forward. The constructor
 * sets them back in time, and ToString turns the code into Czech text.
 */
using System;

namespace DiplomovaPrace
{
    [Serializable]
    public class Kontejner : IKontejner
    {
        private TypKontejneru typ;
        private int frekvence;
        private DateTime posledniVyber;
        private DateTime vyberPlany;

        public TypKontejneru Typ
        {
            get { return typ; }
            set { typ = value; }
        }
        
        public int Frekvence
        {
            get { return frekvence; }
            set { frekvence = value; }
        }
        
        public DateTime PosledniVyber
        {
            get { return posledniVyber; }
            set { posledniVyber = value; }
        }

        public DateTime VyberPlany
        {
            get { return vyberPlany; }
            set { vyberPlany = value; }
        }
        
        /// <summary>
        /// The last pickup is set back by one period of the code: 1, 2, 7, 14 or 31 days. Against
        /// the current time this already exceeds each threshold in NastavPosledniVyber. For
        /// example, code 3 gives 168 h, which is above the weekly 166 h. A code outside 1–5 leaves
        /// the year-one default in place.
        /// </summary>
        public Kontejner(TypKontejneru typKont, int frekv)
        {
            frekvence = frekv;
            typ = typKont;
            posledniVyber = new DateTime();
            switch (frekvence)
            {
                case 1:
                    posledniVyber = DateTime.Now.AddDays(-1);
                    break;

                case 2:
                    posledniVyber = DateTime.Now.AddDays(-2);
                    break;

                case 3:
                    posledniVyber = DateTime.Now.AddDays(-7);
                    break;

                case 4:
                    posledniVyber = DateTime.Now.AddDays(-14);
                    break;

                case 5:
                    posledniVyber = DateTime.Now.AddDays(-31);
                    break;

                default:
                    break;
            }
            // The planned time always goes back one day, whatever the code.
            vyberPlany = DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// A code outside 1–5 gives empty text, so the result ends in " - ".
        /// </summary>
        public override string ToString()
        {
            string fr = "";
            switch (frekvence)
            {
                case 1:
                    fr = "denně";                    
                    break;

                case 2:
                    fr = "obden";                    
                    break;

                case 3:
                    fr = "1x týdně";                   
                    break;
                case 4:
                    fr = "1x 14 dní";                   
                    break;
                case 5:
                    fr = "měsíčně";                   
                    break;
                default:
                    break;
            }

            return typ.ToString() + " - " + fr; 
        }
        /// <summary>
        /// The hash comes from the type alone, so two containers of one type hash alike whatever
        /// their frequency.
        /// </summary>
        public override int GetHashCode()
        {
            return typ.GetHashCode();
        }

        
    }
}
