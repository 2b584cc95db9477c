using System;
using System.Collections.Generic;
using DiplomovaPrace;

namespace formulare
{
    /// <summary>
    /// Vehicles are sent to and from the web service as VozidloDB records; the vehicle type travels
    /// as its name and the colour as a colour name.
    /// </summary>
    public class SpravaVozidelDB2 : ISpravaVozidel
    {   

        System.webovaSluzba.Service service;

        /// <summary>
        /// Rozhraní pro webovou službu.
        /// </summary>
        public SpravaVozidelDB2()
        {
            //vytvoreni pripojeni
            this.service = new System.webovaSluzba.Service();
        }

        /// <summary>
        /// Prida vozidlo.
        /// </summary>
        /// <param name="vozidlo">Pridavane vozidlo.</param>
        /// <returns>Zda se pridani podarilo.</returns>
        public bool PridejVozidlo(IVozidlo vozidlo)
        {
            // Any exception from the service call is turned into false, so a caller cannot tell a
            // refused vehicle from a failed connection.
            try
            {
                System.webovaSluzba.VozidloDB vozidloDB = new System.webovaSluzba.VozidloDB();

                vozidloDB.Aktivni = vozidlo.Aktivni;
                // Color.Name gives a known name only for named colours; for a custom colour it
                // gives the hex ARGB text, which SpravaVozidelDB.BarvaZNazvu turns back into the
                // same colour when reading.
                vozidloDB.Barva = vozidlo.Barva.Name;
                vozidloDB.Nazev = vozidlo.Nazev;
                vozidloDB.Prirazeno = vozidlo.Prirazeno;
                vozidloDB.TypVozu = vozidlo.TypVozu.Nazev; //Typ vozidla
                vozidloDB.X = vozidlo.X;
                vozidloDB.Y = vozidlo.Y;


                this.service.PridejVozidlo(vozidloDB);


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Odstraneni vozidla.
        /// </summary>
        /// <param name="vozidlo">Odstranovane vozidlo.</param>
        public void OdeberVozidlo(IVozidlo vozidlo)
        {
            // Removal goes by name only, so the other vehicle fields are not sent.
            this.OdeberVozidlo(vozidlo.Nazev);
        }

        /// <summary>
        /// Odstraneni vozidla.
        /// </summary>
        /// <param name="nazev">Nazev vozidla.</param>
        public void OdeberVozidlo(string nazev)
        {
            this.service.OdeberVozidlo(nazev);
        }

        /// <summary>
        /// Vrati vozidlo podle nazvu.
        /// </summary>
        /// <param name="nazev">Nazev vozidla.</param>
        /// <param name="spravaTypuVozidel">Sprava typu vozidel.</param>
        /// <returns>Vozidlo, nebo null.</returns>
        public IVozidlo DejVozidlo(string nazev, SpravaTypuVozidel spravaTypuVozidel)
        {
            System.webovaSluzba.VozidloDB vozidloDB = this.service.DejVozidlo(nazev);

            // A missing vehicle gives null here instead of an exception; the other calls in this
            // class let service errors propagate.
            if (vozidloDB == null) return null;


            // The type is looked up by the stored type name; what happens for an unknown name
            // depends on DejTypVozidla.
            return new Vozidlo(vozidloDB.Nazev, spravaTypuVozidel.DejTypVozidla(vozidloDB.TypVozu))
            {

                X = vozidloDB.X,
                Y = vozidloDB.Y,
                Barva = SpravaVozidelDB.BarvaZNazvu(vozidloDB.Barva),
                Prirazeno = vozidloDB.Prirazeno,
                Aktivni = vozidloDB.Aktivni

            };


        }

        /// <summary>
        /// Vrati vozidla daneho typu.
        /// </summary>
        /// <param name="typVozu">Typ vozidla.</param>
        /// <returns>Seznam vozidel.</returns>
        public List<IVozidlo> DejVozidla(TypVozidla typVozu)
        {
            // The given type object is attached to every returned vehicle as is, without a lookup
            // through SpravaTypuVozidel.
            List<System.webovaSluzba.VozidloDB> seznamVozidel =  new List<System.webovaSluzba.VozidloDB>(this.service.DejVozidlaTyp(typVozu.Nazev));

            List<IVozidlo> vozidla = new List<IVozidlo>(seznamVozidel.Count);

            foreach(System.webovaSluzba.VozidloDB vozidloDB in seznamVozidel)
            {
                Vozidlo vozidlo = new Vozidlo(vozidloDB.Nazev, typVozu);
                vozidlo.X = vozidloDB.X;
                vozidlo.Y = vozidloDB.Y;
                vozidlo.Barva = SpravaVozidelDB.BarvaZNazvu(vozidloDB.Barva);
                vozidlo.Prirazeno = vozidloDB.Prirazeno;
                vozidlo.Aktivni = vozidloDB.Aktivni;

                vozidla.Add(vozidlo);
            }


            return vozidla;
        }

        /// <summary>
        /// Vrati aktivni vozidla.
        /// </summary>
        /// <param name="spravaTypuVozidel">Sprava typu vozidel.</param>
        /// <returns>Seznam vozidel.</returns>
        public List<IVozidlo> DejAktivniVozidla(SpravaTypuVozidel spravaTypuVozidel)
        {

            List<IVozidlo> vozidla = new List<IVozidlo>();

            List<System.webovaSluzba.VozidloDB> pom = new List<System.webovaSluzba.VozidloDB>(this.service.DejAktivniVozidla());

            foreach (System.webovaSluzba.VozidloDB vozidloDB in pom)
            {
                Vozidlo vozidlo = new Vozidlo(vozidloDB.Nazev, spravaTypuVozidel.DejTypVozidla(vozidloDB.TypVozu));
                vozidlo.X = vozidloDB.X;
                vozidlo.Y = vozidloDB.Y;
                vozidlo.Barva = SpravaVozidelDB.BarvaZNazvu(vozidloDB.Barva);
                vozidlo.Prirazeno = vozidloDB.Prirazeno;
                vozidlo.Aktivni = vozidloDB.Aktivni;

                vozidla.Add(vozidlo);
            }




            return vozidla;
        }

        /// <summary>
        /// Nastaveni aktivity vozidla.
        /// </summary>
        /// <param name="nazevVozidla">Nazev vozidla.</param>
        /// <param name="aktivni">Aktivita.</param>
        public void NastavAktivni(string nazevVozidla, bool aktivni)
        {
            this.service.NastavAktivni(nazevVozidla, aktivni);

        }

        /// <summary>
        /// Vrati vsechna vozidla.
        /// </summary>
        /// <param name="spravaTypuVozidel">Sprava typu vozidel.</param>
        /// <returns>Seznam vozidel.</returns>
        public List<IVozidlo> DejVozidla(SpravaTypuVozidel spravaTypuVozidel)
        {

            List<IVozidlo> vozidla = new List<IVozidlo>();

            List<System.webovaSluzba.VozidloDB> pom = new List<System.webovaSluzba.VozidloDB>(this.service.DejVozidla());

            foreach (System.webovaSluzba.VozidloDB vozidloDB in pom)
            {
                Vozidlo vozidlo = new Vozidlo(vozidloDB.Nazev, spravaTypuVozidel.DejTypVozidla(vozidloDB.TypVozu));
                vozidlo.X = vozidloDB.X;
                vozidlo.Y = vozidloDB.Y;
                vozidlo.Barva = SpravaVozidelDB.BarvaZNazvu(vozidloDB.Barva);
                vozidlo.Prirazeno = vozidloDB.Prirazeno;
                vozidlo.Aktivni = vozidloDB.Aktivni;

                vozidla.Add(vozidlo);
            }




            return vozidla;
        }

        /// <summary>
        /// Uprava udaju vozidla.
        /// </summary>
        /// <param name="vozidlo">Upravene vozidlo.</param>
        public void UpravVozidlo(IVozidlo vozidlo)
        {
            // The whole record is sent, so every field, not only changed ones, overwrites what the
            // service has stored under this name.
            System.webovaSluzba.VozidloDB vozidloDB = new System.webovaSluzba.VozidloDB();

            vozidloDB.Aktivni = vozidlo.Aktivni;
            vozidloDB.Barva = vozidlo.Barva.Name;
            vozidloDB.Nazev = vozidlo.Nazev;
            vozidloDB.Prirazeno = vozidlo.Prirazeno;
            vozidloDB.TypVozu = vozidlo.TypVozu.Nazev; //Typ vozidla
            vozidloDB.X = vozidlo.X;
            vozidloDB.Y = vozidlo.Y;


            this.service.UpravVozidlo(vozidloDB);
        }

        /// <summary>
        /// Pocet vozidel.
        /// </summary>
        public int PocetVozidel
        {
            get
            {
                // Each read of this property is a separate call to the web service.
                return this.service.PocetVozidel();
            }

        }

    }
}
