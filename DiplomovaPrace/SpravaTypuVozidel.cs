/*
 * Keeps the list of vehicle types, refusing a duplicate by TypVozidla.Equals, and saves it to or
 * loads it from a binary file in the settings directory. OdeberTypVozidla(TypKontejneru) and
 * ZmenTypKontejneru carry a removal or an edit of a container type into the vehicle types that
 * list it. Loading replaces the whole list and goes through BezpecnyBinder. A missing file leaves
 * the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DiplomovaPrace
{
    public class SpravaTypuVozidel
    {
        private List<TypVozidla> typyVozidel;
        private DirectoryInfo adresarNastaveni;
        
        public List<TypVozidla> TypyVozidel
        {
            get { return typyVozidel; }
        }
        public int Pocet
        {
            get { return typyVozidel.Count; }
        }
        public SpravaTypuVozidel()
        {
            typyVozidel = new List<TypVozidla>();
            
            adresarNastaveni = new System.IO.DirectoryInfo(@"../../Nastaveni");
        }

        
        /// <summary>
        /// Returns false and adds nothing when an equal vehicle type is already listed.
        /// </summary>
        public bool PridejTypVozidla(TypVozidla typVozidla)
        {
            if (typyVozidel.Exists(tv => tv.Equals(typVozidla)))
                return false;

            typyVozidel.Add(typVozidla);

            return true;
        }

        public void OdeberTypVozidla(TypVozidla typVozidla)
        {
            typyVozidel.Remove(typVozidla);
        }

        public void OdeberTypVozidla(int index)
        {
            typyVozidel.RemoveAt(index);
        }

        /// <summary>
        /// A vehicle type whose only container type is tk is removed and returned. Others just lose
        /// tk from their list. Example: A lists [tk] and B lists [tk, glass]; A is removed and
        /// returned, and B keeps [glass].
        /// </summary>
        public List<TypVozidla> OdeberTypVozidla(TypKontejneru tk)
        {
            List<TypVozidla> vyrazena = new List<TypVozidla>();
            for (int i = 0; i < typyVozidel.Count; i++)
            {
                for (int j = 0; j < typyVozidel[i].TypKont.Count; j++)
                {
                    if (typyVozidel[i].TypKont[j].Equals(tk))
                    {
                        if (typyVozidel[i].TypKont.Count == 1)
                        {
                            vyrazena.Add(typyVozidel[i]);
                            typyVozidel.RemoveAt(i);
                            // After RemoveAt the next type slides into index i. The decrement
                            // makes the outer loop check it, and break leaves the inner loop of
                            // the removed type.
                            i--;
                            break;
                        }
                        else
                        {
                            typyVozidel[i].TypKont.RemoveAt(j);
                        }
                    }
                    
                }
            }
            return vyrazena;
        }

        /// <summary>
        /// tvOld must be in the list. Otherwise FindIndex gives -1 and the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void UpravTypVozidla(TypVozidla tvOld, TypVozidla tvNew)
        {
            int index = typyVozidel.FindIndex(tv => tv.Equals(tvOld));
            typyVozidel[index] = tvNew;
        }

        public TypVozidla DejTypVozidla(int index) 
        {
            return typyVozidel[index];
        }

        public TypVozidla DejTypVozidla(string nazev) 
        {
            // A probe built from the name alone is looked up by IndexOf through TypVozidla.Equals.
            // Without a match the index is -1 and the indexer throws.
            return typyVozidel[typyVozidel.IndexOf(new TypVozidla(nazev,0,null,0))];
        }

        /// <summary>
        /// A vehicle type that lists tk twice is added twice.
        /// </summary>
        public List<TypVozidla> DejTypyVozidel(TypKontejneru tk)
        {
            List<TypVozidla> nalezeneTypy = new List<TypVozidla>();
            for (int i = 0; i < typyVozidel.Count; i++)
            {
                for (int j = 0; j < typyVozidel[i].TypKont.Count; j++)
                {
                    if (typyVozidel[i].TypKont[j].Equals(tk))
                    {
                        nalezeneTypy.Add(typyVozidel[i]);
                    }
                }
            }
            return nalezeneTypy;
        }
        //fce vyvolaná z úpravy typu kontejneru
        public void ZmenTypKontejneru(TypKontejneru kontejnerOld, TypKontejneru kontejnerNew)
        {
            // Every occurrence in every vehicle type is replaced, matched by name and volume.
            for (int i = 0; i < Pocet; i++)
            {
                for (int j = 0; j < typyVozidel[i].TypKont.Count; j++)
                {
                    if (typyVozidel[i].TypKont[j].Equals(kontejnerOld))
                    {
                        typyVozidel[i].TypKont[j] = kontejnerNew;
                    }
                }
            }
        }

        public void UlozDoSouboru()
        {
            string jmenoSouboru = "nastaveniTypuVozidel.bin";
            
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater =
              new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();


            // FileMode.Create overwrites an existing file.
            using (Stream stream = new FileStream(adresarNastaveni.FullName + "/" + jmenoSouboru, FileMode.Create))
            {
                formater.Serialize(stream, this.typyVozidel);
            }
        }

        public void NactiZeSouboru()
        {
            string jmenoSouboru = "nastaveniTypuVozidel.bin";
            if (File.Exists(adresarNastaveni.FullName + "/" + jmenoSouboru))
            {

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formater =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formater.Binder = new BezpecnyBinder();

                using (Stream stream = new FileStream(adresarNastaveni.FullName + "/" + jmenoSouboru, FileMode.Open))
                {
                    this.typyVozidel = (List<TypVozidla>)formater.Deserialize(stream);
                }
            }
        }
    }
}
