/*
 * Keeps the list of collection points in memory and mirrors it to a binary file in the Nastaveni
 * directory. The constructor loads that file, and each add, remove or container-type change
 * rewrites it in full through UlozitNastaveni, while the two date reset methods change only the
 * in-memory list. The same list can also go to and from XML, where a count attribute tells ReadXml
 * how many SberneMisto elements follow.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


using GeoAPI.Geometries;

using GisSharpBlog.NetTopologySuite.Geometries;
using GisSharpBlog.NetTopologySuite.GeometriesGraph;
using GisSharpBlog.NetTopologySuite.IO;
using GisSharpBlog.NetTopologySuite.Operation.Distance;


namespace DiplomovaPrace
{
    // trida sprava sbernych mist pro cteni/zapisovni do XML
    // atribut class musi mit nastaveno hodnotu Serializable

    [Serializable]
    [XmlRoot("SbernaMista")]
    public class SpravaSbernychMist : ISpravaSbernychMist, ISouradnice, IXmlSerializable
    {
        [XmlIgnore]
        private DirectoryInfo pracAdr;
        private List<ISberneMisto> sbernaMista;

        
        // vraci seznam sbernych mist
        public List<ISberneMisto> SeznamSbernychMist

        {
            // Callers get the list object itself, so changes made through it reach the file only
            // when UlozitNastaveni next runs.
            get { return sbernaMista; }          
        }


        public SpravaSbernychMist()
        {
            // Created before loading, so the list is empty rather than null when the file is
            // missing or cannot be read.
            sbernaMista = new List<ISberneMisto>();
            // The relative path is resolved from the process's current directory, so where the
            // program is started decides which data file is used.
            pracAdr = new DirectoryInfo("../../Nastaveni"); // pracovni adresar obsahujici data
            NacistNastaveni();     
        }

        private void NacistNastaveni()
        {
            try
            {
                string souborDat = "nastaveniSbernychMist.bin";

                if (File.Exists(pracAdr.FullName + "/" + souborDat))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Each type named in the stream is resolved through BezpecnyBinder before its
                    // object is built.
                    bf.Binder = new BezpecnyBinder();
                    using (var fs = new FileStream(pracAdr.FullName + "/" + souborDat, FileMode.Open))
                    {
                        // The file must hold a List<ISberneMisto> as written by UlozitNastaveni;
                        // anything else throws, the catch shows a message and the empty list from
                        // the constructor stays.
                        sbernaMista = (List<ISberneMisto>)bf.Deserialize(fs);
                    }
                }              
            }
            catch
            {
                MessageBox.Show("Chyba vstupního souboru.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void UpravKontejnery(TypKontejneru tkOld, TypKontejneru tkNew)
        {
            IKontejner kontejner;
            for (int i = 1; i < sbernaMista.Count; i++)
            {
                if (sbernaMista[i].Kontejner.Count != 0)
                {                    
                    // The container object and its dates are kept; only its key and Typ change, so
                    // tkNew moves it to the new key and a null tkNew just deletes it. tkNew must
                    // not already be a key at that point, or Add throws.
                    if (sbernaMista[i].Kontejner.ContainsKey(tkOld))
                    {
                        kontejner = sbernaMista[i].Kontejner[tkOld];
                        sbernaMista[i].Kontejner.Remove(tkOld);

                        if (tkNew != null)
                        {
                            kontejner.Typ = tkNew;
                            sbernaMista[i].Kontejner.Add(tkNew, kontejner);
                        }
                    }
                }
            }

            // ulozeni zmen
            UlozitNastaveni();
        }

        public void UlozitNastaveni()
        {
            try
            {
                string souborDat = "nastaveniSbernychMist.bin";
                BinaryFormatter bf = new BinaryFormatter();
                // FileMode.Create truncates the old file, so every save replaces the whole list; a
                // failure only shows a message box, and the caller cannot tell the save failed.
                using (var fs = new FileStream(pracAdr.FullName + "/" + souborDat, FileMode.Create))
                {
                    bf.Serialize(fs, sbernaMista);
                }
            }
            catch
            {
                MessageBox.Show("Chyba výstupního souboru.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        // restartuje datumy posledniho vyberu o jeden den zpet (pouze pro ucely test)
        public void RestartDataVyberuJedenDen()
        {
            for (int i = 0; i < sbernaMista.Count; i++)
            {
                foreach (var kont in sbernaMista[i].Kontejner)
                {
                    // Moves each container's last collection one day earlier, in memory only;
                    // nothing is saved here.
                    kont.Value.PosledniVyber = kont.Value.PosledniVyber.AddDays(-1);
                }
            }
        }

        // restartuje datumy planu vycisteni smetneho kose pro dany kontejner
        public void RestartDataPlanu()
        {
            for (int i = 0; i < sbernaMista.Count; i++)
            {
                foreach (var kont in sbernaMista[i].Kontejner)
                {
                    // frekvence vyberu u danheo kontejneu
                    switch (kont.Value.Frekvence)
                    {
                        // Frekvence is a code, not a day count: 1 to 5 set the planned date 1, 2,
                        // 7, 14 and 31 days before now, and any other value leaves VyberPlany
                        // unchanged. Example: Frekvence 3 run at noon gives noon seven days
                        // earlier.
                        case 1:
                            kont.Value.VyberPlany = DateTime.Now.AddDays(-1);
                            break;
                        case 2:
                            kont.Value.VyberPlany = DateTime.Now.AddDays(-2);
                            break;
                        case 3:
                            kont.Value.VyberPlany = DateTime.Now.AddDays(-7);
                            break;
                        case 4:
                            kont.Value.VyberPlany = DateTime.Now.AddDays(-14);
                            break;
                        case 5:
                            kont.Value.VyberPlany = DateTime.Now.AddDays(-31);
                            break;
                    }
                }
            }
        }

        // odebere sberne misto
        public bool OdeberSberneMisto(ISberneMisto stanice)
        {
            // List.Remove matches by the item's Equals and drops the first match; when nothing
            // matches an ApplicationException is thrown, so a returned value is always true.
            bool vysl = sbernaMista.Remove(stanice);

            if (vysl)
            {
                // zapis do souboru                
                UlozitNastaveni();
            }
            else
            {
                throw new ApplicationException("Sberne misto nebylo nalezeno");
            }
            return vysl;
        }

        // prida sberne misto
        public void PridejSberneMisto(ISberneMisto stanice)
        {
            sbernaMista.Add(stanice);
            // zapis do souboru
            UlozitNastaveni();                      
        }

        // komparator sbernych mist
        public class PorovnaniPodleJmena : IEqualityComparer<ISberneMisto>
        {
            public bool Equals(ISberneMisto x, ISberneMisto y)
            {
                // Two points count as equal when their names match, ordinal and case-sensitive.
                return x.Nazev.Equals(y.Nazev);
            }

            public int GetHashCode(ISberneMisto obj)
            {
                return (obj == null || obj.Nazev == null) ? 0 : obj.Nazev.GetHashCode();
            }
        }

        // kontroluje jestli je dane sberne misto v seznamu
        public bool JeVSeznamu(ISberneMisto sm)
        {
            for (int i = 0; i < sbernaMista.Count; i++)
            {
                // Compares by name with ordinal string equality, not by object, so a different
                // object with the same Nazev counts as present.
                if (sm.Nazev == sbernaMista[i].Nazev)
                {
                    return true;
                }
            }
            return false;
        }


        // vraci souradnice vsech sbernych mist
        public IPoint[] DejBody()
        {
            // One slot per point in list order, so index i matches index i of SeznamSbernychMist.
            GisSharpBlog.NetTopologySuite.Geometries.Point[] body = new GisSharpBlog.NetTopologySuite.Geometries.Point[sbernaMista.Count];
            for (int i = 0; i < sbernaMista.Count; i++)
            {
                body[i] = sbernaMista[i].Souradnice;
            }
            return body;
        }


        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {            
            // The count attribute from WriteXml sizes the list and fixes how many child elements
            // are read; a missing attribute makes int.Parse throw.
            int pocetMist = int.Parse(reader.GetAttribute("počet"));
            sbernaMista = new List<ISberneMisto>(pocetMist);
            reader.ReadStartElement();
            for (int i = 0; i < pocetMist; i++)
            {
                SberneMisto sm = new SberneMisto();
                sm.ReadXml(reader);
                sbernaMista.Add(sm);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Every item must be a SberneMisto, since each is cast to that class to write itself.
            writer.WriteAttributeString("počet", this.SeznamSbernychMist.Count.ToString());
            for (int i = 0; i < SeznamSbernychMist.Count; i++)
            {
                ((SberneMisto)SeznamSbernychMist[i]).WriteXml(writer);
            }           
        }
        #endregion
    }
}
