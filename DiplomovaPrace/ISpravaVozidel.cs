using System.Collections.Generic;

namespace DiplomovaPrace
{
    // interface reprezentuje seznam vozidel ktera jsou dostupna
    // je na Databazi
    public interface ISpravaVozidel
    {
        /// <summary>
        /// Implementations may return null instead of an empty list.
        /// </summary>
        List<IVozidlo> DejVozidla(SpravaTypuVozidel spravaTypuVozidel); // vrati vsechna vozidla
        List<IVozidlo> DejAktivniVozidla(SpravaTypuVozidel spravaTypuVozidel); // vrati aktivni vozidla
        IVozidlo DejVozidlo(string nazev, SpravaTypuVozidel spravaTypuVozidel);

        int PocetVozidel 
        {
            get; // vrati pocet vozidel
        }
        bool PridejVozidlo(IVozidlo v); // prida nove vozidlo
        void UpravVozidlo(IVozidlo v); // upravi existujici vozidlo
        void NastavAktivni(string nazevVozidla, bool aktivni);
        void OdeberVozidlo(IVozidlo v); // smaze dane vozidlo
        void OdeberVozidlo(string nazevVozidla);
        /// <summary>
        /// The vehicles returned carry the given type object itself.
        /// </summary>
        List<IVozidlo> DejVozidla(TypVozidla tv);
    }
}
