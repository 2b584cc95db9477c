/*
 * Keeps the list of container types, refusing a type equal by name and volume to one already held.
 * The list can be saved to a binary file in a settings directory and loaded from it. Loading
 * replaces the whole list and restricts the deserialized types through BezpecnyBinder. A missing
 * file leaves the current list unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DiplomovaPrace
{
    public class SpravaTypKontejneru
    {
        private List<TypKontejneru> seznamTypuKontejneru;
        private DirectoryInfo adresarNastaveni;

        public List<TypKontejneru> SeznamTypuKontejneru{ get {return seznamTypuKontejneru; } }
        
        public int Pocet
        {
            get { return seznamTypuKontejneru.Count; }
        }
        public SpravaTypKontejneru()
        {
            seznamTypuKontejneru = new List<TypKontejneru>();
            
            // The path is relative to the process's working directory. Saving needs the directory
            // to exist, or FileStream throws.
            adresarNastaveni = new System.IO.DirectoryInfo(@"../../Nastaveni");
        }
        
        /// <summary>
        /// Returns false and adds nothing when an equal type is already listed.
        /// </summary>
        public bool PridejKontejner(TypKontejneru kontejner)
        {
            if (seznamTypuKontejneru.Exists(tk => tk.Equals(kontejner)))
                return false;

            seznamTypuKontejneru.Add(kontejner);
            return true;
        }

        /// <summary>
        /// Remove goes through Equals, so it drops the first type with the same name and volume,
        /// and does nothing if none matches.
        /// </summary>
        public void OdeberKontejner(TypKontejneru kontejner)
        {
            seznamTypuKontejneru.Remove(kontejner);

        }

        /// <summary>
        /// The index must be in range, or RemoveAt throws.
        /// </summary>
        public void OdeberKontejner(int index)
        {
            seznamTypuKontejneru.RemoveAt(index);
        }

        /// <summary>
        /// When the old type is not found, FindIndex returns -1 and the indexer throws. The throw
        /// is caught and the method returns false. A new type equal to another type in the list is
        /// refused with false too, as PridejKontejner refuses it.
        /// </summary>
        public bool UpravKontejner(TypKontejneru kontejnerOld, TypKontejneru kontejnerNew)
        {
            try
            {
                // An edit that keeps name and volume, e.g. changing only the service time, passes
                // this check because the new type equals the old one.
                if (!kontejnerNew.Equals(kontejnerOld) && seznamTypuKontejneru.Exists(tk => tk.Equals(kontejnerNew)))
                    return false;
                int index = seznamTypuKontejneru.FindIndex(tk => tk.Equals(kontejnerOld));
                seznamTypuKontejneru[index] = kontejnerNew;
                return true;
            }
            catch { return false; }
        }

        public TypKontejneru DejKontejner(int index)
        {
            return seznamTypuKontejneru[index];
        }

        public void UlozDoSouboru()
        {
            string jmenoSouboru = "nastaveniTypuKontejneru.bin";

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater =
              new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();


            // FileMode.Create overwrites an existing file.
            using (Stream stream = new FileStream(adresarNastaveni.FullName + "/" + jmenoSouboru, FileMode.Create))
            {
                formater.Serialize(stream, this.seznamTypuKontejneru);
            }
        }

        public void NactiZeSouboru()
        {
            string jmenoSouboru = "nastaveniTypuKontejneru.bin";
            if (File.Exists(adresarNastaveni.FullName + "/" + jmenoSouboru))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formater.Binder = new BezpecnyBinder();

                using (Stream stream = new FileStream(adresarNastaveni.FullName + "/" + jmenoSouboru, FileMode.Open))
                {
                    this.seznamTypuKontejneru = (List<TypKontejneru>)formater.Deserialize(stream);
                }
            }
        }
    }
}
