/*
 * Models a collection point: its location as a geometry point, its owner, its registration date
 * and its containers keyed by type. NastavPosledniVyber decides whether a container's pickup is
 * due on a date and records it, and DejKontejnery selects the containers a vehicle type can
 * handle. Equals and GetHashCode identify a point by its coordinates only. ReadXml and WriteXml
 * convert between WGS84 degrees in XML and the negated S-JTSK point held in memory, through
 * PrepoctySouradnic. The two methods must keep the same element order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using PrepocetSouradnic;
using GisSharpBlog.NetTopologySuite.Geometries;



namespace DiplomovaPrace
{
    [Serializable]
    public class SberneMisto : ISberneMisto, IXmlSerializable
    {
        /// <summary>
        /// Equals and GetHashCode read its X and Y. Only the Point constructor and ReadXml set it.
        /// </summary>
        private GisSharpBlog.NetTopologySuite.Geometries.Point souradnice;
        private string nazev;
        private MajitelKontejneru majitel; //1
        private DateTime datumRegistrace;
        /// <summary>
        /// The key is a TypKontejneru, which compares by name and volume, so a point holds at most
        /// one container of each such type.
        /// </summary>
        private Dictionary<TypKontejneru, IKontejner> kontejner; //M

        public GisSharpBlog.NetTopologySuite.Geometries.Point Souradnice
        {
            get { return souradnice; }
            set { souradnice = value; }
        }

        public string Nazev
        {
            get { return nazev; }
            set { nazev = value; }
        }

        public MajitelKontejneru Majitel
        {
            get { return majitel; }
            set { majitel = value; }
        }

        /// <summary>
        /// Read-only. Only the owner constructor (today at midnight) and ReadXml set it.
        /// </summary>
        public DateTime DatumRegistrace
        {
            get { return datumRegistrace; }
        }

        public Dictionary<TypKontejneru, IKontejner> Kontejner
        {
            get { return kontejner; }
            set { kontejner = value; }
        }

        public SberneMisto()
        {
           
        }

        public SberneMisto(GisSharpBlog.NetTopologySuite.Geometries.Point souradnice)
        {
            this.souradnice = souradnice;
        }
        /// <summary>
        /// The name is built from the owner's street and house number, e.g. street "Polní" with
        /// number 12 gives "Polní 12".
        /// </summary>
        public SberneMisto(MajitelKontejneru maj, Dictionary<TypKontejneru, IKontejner> kont)
        {
            kontejner = kont;
            majitel = maj;
            nazev = maj.Ulice + " " + maj.CP.ToString();            
            datumRegistrace = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
        }

        public SberneMisto(string nazev)
        {
            this.nazev = nazev;
        }

        /// <summary>
        /// When plan is true, the planned timestamp is checked and updated; otherwise the actual
        /// one. The elapsed time from that timestamp to datum must exceed the period minus 2 h, and
        /// datum must fall on the allowed weekday. If both hold, datum is stored and true is
        /// returned; otherwise nothing changes. Example: frequency 3, last pickup Tuesday 08:00,
        /// datum the next Tuesday 07:00 gives 167 h &gt; 166, so true. If tk is not a key, the
        /// dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public bool NastavPosledniVyber(DateTime datum, TypKontejneru tk, bool plan)
        {
            {
                int frekvence = kontejner[tk].Frekvence;
                TimeSpan casOdPosledniho;
                if (plan)
                    casOdPosledniho = new TimeSpan(datum.Ticks - kontejner[tk].VyberPlany.Ticks);
                else
                    casOdPosledniho = new TimeSpan(datum.Ticks - kontejner[tk].PosledniVyber.Ticks);

                switch (frekvence)
                {

                    case 1://svoz 1x denně toleranci nastavím na max 22h od posledního svozu
                        if (casOdPosledniho.TotalHours > 22)
                        {
                            if (plan)
                                kontejner[tk].VyberPlany = datum;
                            else
                                kontejner[tk].PosledniVyber = datum;

                            return true;
                        }
                        return false;

                    // 46 h is 2 × 24 − 2. Only Monday, Wednesday and Friday qualify, e.g. Monday
                    // 06:00 to Wednesday 06:00 is 48 h and passes.
                    case 2://svoz 1x obden, GDR
                        if (casOdPosledniho.TotalHours > 46 &&
                        (datum.DayOfWeek == DayOfWeek.Monday ||
                        datum.DayOfWeek == DayOfWeek.Wednesday ||
                        datum.DayOfWeek == DayOfWeek.Friday))
                        {
                            if (plan)
                                kontejner[tk].VyberPlany = datum;
                            else
                                kontejner[tk].PosledniVyber = datum;

                            return true;
                        }
                        return false;

                    // 166 h is 7 × 24 − 2, and only Tuesdays qualify.
                    case 3://svoz 1x týdně
                        if (casOdPosledniho.TotalHours > 166 && datum.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            if (plan)
                                kontejner[tk].VyberPlany = datum;
                            else
                                kontejner[tk].PosledniVyber = datum;

                            return true;
                        }
                        return false;

                    case 4:
                        // 334 h is 14 × 24 − 2. The day ranges 8–14 and 22–28 pick the second and
                        // fourth Thursday of the month.
                        if (casOdPosledniho.TotalHours > 334 && datum.DayOfWeek == DayOfWeek.Thursday &&
                       ((datum.Day >= 8 && datum.Day <= 14) || (datum.Day >= 22 && datum.Day <= 28)))//jednou za 14dní
                        {
                            if (plan)
                                kontejner[tk].VyberPlany = datum;
                            else
                                kontejner[tk].PosledniVyber = datum;

                            return true;
                        }
                        return false;

                    case 5: //1x za měsíc
                        // The pickup falls on the first Thursday of the month. First Thursdays of
                        // two months lie 4 or 5 weeks apart, so the gap must exceed 4 × 7 × 24 − 2
                        // = 670 h.
                        if (casOdPosledniho.TotalHours > 4 * 7 * 24 - 2 &&
                        datum.DayOfWeek == DayOfWeek.Thursday &&
                        (datum.Day >= 1 && datum.Day <= 7))
                        {
                            if (plan)
                                kontejner[tk].VyberPlany = datum;
                            else
                                kontejner[tk].PosledniVyber = datum;

                            return true;
                        }
                        return false;
                    // A frequency code outside 1–5 is never due.
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Walks the vehicle type's container types in order and copies each matching entry, keyed
        /// by this point's key. If the vehicle lists one type twice, the second Add throws
        /// ArgumentException.
        /// </summary>
        public Dictionary<TypKontejneru, IKontejner> DejKontejnery(TypVozidla tv)
        {
            Dictionary<TypKontejneru, IKontejner> kont = new Dictionary<TypKontejneru, IKontejner>();
            for (int i = 0; i < tv.TypKont.Count; i++)
            {
                foreach (KeyValuePair<TypKontejneru, IKontejner> k in kontejner)
                {
                    if (tv.TypKont[i].Equals(k.Key))
                    {
                        kont.Add(k.Key, k.Value);
                    }
                }
            }
            return kont;
        }

        /// <summary>
        /// Only the coordinates are compared, exactly. Name, owner and containers play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            SberneMisto sber = (SberneMisto)obj;
            return ((sber.souradnice.X == souradnice.X) && (sber.souradnice.Y == souradnice.Y));
        }
        /// <summary>
        /// Equal coordinates give equal hashes, so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return souradnice.X.GetHashCode() ^ souradnice.Y.GetHashCode();
        }
        /// <summary>
        /// No schema is given, as IXmlSerializable permits.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads values by position, not by element name. The order must match WriteXml:
        /// coordinates, owner, registration date, then containers.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            reader.ReadStartElement();//SbernemiModel
            reader.ReadStartElement();//souradnice

            

            // X holds latitude and Y longitude, in degrees, as WriteXml writes them.
            string x = reader.ReadElementContentAsString();
            string y= reader.ReadElementContentAsString();

            double sirka;
            double delka;
            double xSJTSK = 0.0;
            double ySJTSK = 0.0;

            double sirkaStupne = PrepoctySouradnic.StringToDouble(x);
            double delkaStupne = PrepoctySouradnic.StringToDouble(y);

            sirka = PrepoctySouradnic.StupneNaRadiany(sirkaStupne);
            delka = PrepoctySouradnic.StupneNaRadiany(delkaStupne);

            // The ellipsoidal height is taken as 0.
            PrepoctySouradnic.WGS84_SJTSK_transformation_BLH_XY(sirka, delka, 0.0, out xSJTSK, out ySJTSK);
            xSJTSK = xSJTSK * -1;
            ySJTSK = ySJTSK * -1;

            // The point stores the negated S-JTSK Y as its X and the negated S-JTSK X as its Y.
            souradnice = new GisSharpBlog.NetTopologySuite.Geometries.Point(ySJTSK, xSJTSK);
            
            reader.ReadEndElement();
            reader.ReadStartElement();//majitelKontejneru

            //nastavení MajitelKontejneru z XML
            string jmeno = reader.ReadElementContentAsString();
            string prijmeni = reader.ReadElementContentAsString();
            string nazevFirmy = reader.ReadElementContentAsString();
            string ulice = reader.ReadElementContentAsString();
            int cp = reader.ReadElementContentAsInt();
            string mesto = reader.ReadElementContentAsString();
            int psc = reader.ReadElementContentAsInt();
            
            MajitelKontejneru majitelNovy;
            // An empty company name means a private owner. Otherwise the company name goes in as
            // the first argument, with an empty second name and the flag true.
            if (nazevFirmy == "")
                majitelNovy = new MajitelKontejneru(jmeno, prijmeni, ulice, cp, mesto, psc, false);

            else
                majitelNovy = new MajitelKontejneru(nazevFirmy, "", ulice, cp, mesto, psc, true);

            majitel = majitelNovy;
            // The name is rebuilt from the address, as in the owner constructor.
            this.nazev = majitel.Ulice + " " + majitel.CP.ToString();
            
            reader.ReadEndElement();
            datumRegistrace = reader.ReadElementContentAsDateTime();

            // The count is read from the attribute before ReadStartElement moves past the element.
            // It sets both the dictionary capacity and the number of loop passes. A missing
            // attribute makes Int32.Parse throw.
            int pocetK = Int32.Parse(reader.GetAttribute("početK"));
            kontejner = new Dictionary<TypKontejneru, IKontejner>(pocetK);
            reader.ReadStartElement(); //kontejnery
            //načítaní typu kontejneru z XML
            for (int i = 0; i < pocetK; i++)  
            {
                // Five values per container, in the order WriteXml writes them.
                string nazevT = reader.ReadElementContentAsString();
                double obsah = reader.ReadElementContentAsDouble();
                int frek = reader.ReadElementContentAsInt();
                double dobaO = reader.ReadElementContentAsDouble();
                bool prirazen = reader.ReadElementContentAsBoolean();

                // Only the frequency is restored. The Kontejner constructor recomputes both
                // timestamps from the current time, because WriteXml stores none.
                IKontejner kon = new Kontejner(new TypKontejneru(nazevT, obsah, dobaO, prirazen), frek);
                // A second container with the same type name and volume makes Add throw
                // ArgumentException.
                kontejner.Add(kon.Typ, kon);

            }
            // With zero containers the element is empty. ReadStartElement has already consumed it
            // whole, so there is no end tag to read.
            if (pocetK != 0)
            {
                reader.ReadEndElement();
            }
            reader.ReadEndElement();

        }

        /// <summary>
        /// Writes its own outer element, which ReadXml's first ReadStartElement consumes.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            //souřadnice - prevod
            // The negation reverses the one in ReadXml, so the converter receives the S-JTSK
            // values with their original signs.
            double xSJTSK = souradnice.Y * -1;
            double ySJTSK = souradnice.X * -1;

            double lat, lon, hei;

            // The result is in radians, and the height is discarded.
            PrepoctySouradnic.SJTSK_WGS84_transformation_XY_BLH(xSJTSK, ySJTSK, out lat, out lon, out hei);
            //pošlu  do xml prevod 

            double sirkaStupne = PrepoctySouradnic.RadianyNaStupne(lat);
            double delkaStupne = PrepoctySouradnic.RadianyNaStupne(lon);

            string sirka = PrepoctySouradnic.PrevodNaString2(sirkaStupne, 3);
            string delka = PrepoctySouradnic.PrevodNaString2(delkaStupne, 3);

            writer.WriteStartElement("SbernéMísto");
            writer.WriteStartElement("souradnice");
            writer.WriteStartElement("X");
            writer.WriteValue(sirka);
            writer.WriteEndElement();
            writer.WriteStartElement("Y");
            writer.WriteValue(delka);
            writer.WriteEndElement();
            writer.WriteEndElement();     

            writer.WriteStartElement("MajitelKontejneru");

            writer.WriteStartElement("Jmeno");
            writer.WriteValue(majitel.Jmeno);
            writer.WriteEndElement();
            writer.WriteStartElement("Příjmení");
            writer.WriteValue(majitel.Prijmeni);
            writer.WriteEndElement();
            // An empty company name here makes ReadXml rebuild a private owner.
            writer.WriteStartElement("NazevFirmy");
            writer.WriteValue(majitel.NazevFirmy);
            writer.WriteEndElement();
                     
            writer.WriteStartElement("Ulice");
            writer.WriteValue(majitel.Ulice);
            writer.WriteEndElement();
            writer.WriteStartElement("ČísloPopisné");
            writer.WriteValue(majitel.CP);
            writer.WriteEndElement();
            writer.WriteStartElement("Město");
            writer.WriteValue(majitel.Mesto);
            writer.WriteEndElement();
            writer.WriteStartElement("PSČ");
            writer.WriteValue(majitel.PSC);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteStartElement("DatumRegistrace");
            writer.WriteValue(datumRegistrace);
            writer.WriteEndElement();
            writer.WriteStartElement("Kontejnery");
            // The count goes in an attribute before the children, so ReadXml knows how many
            // container groups follow.
            writer.WriteAttributeString("početK", kontejner.Count.ToString());
            

            // Neither pickup timestamp is written, only the type data and the frequency.
            foreach (KeyValuePair<TypKontejneru, IKontejner> typ in kontejner)
            {
                writer.WriteStartElement("NazevKontejneru");
                writer.WriteValue(typ.Value.Typ.Nazev);
                 writer.WriteEndElement();

                 writer.WriteStartElement("ObsahKontejneru");
                 writer.WriteValue(typ.Value.Typ.Obsah);
                 writer.WriteEndElement();

                 writer.WriteStartElement("FrekvenceVyberu");
                 writer.WriteValue(typ.Value.Frekvence);
                 writer.WriteEndElement();

                 writer.WriteStartElement("CasObsluhy");
                 writer.WriteValue(typ.Value.Typ.DobaObsluhy);
                 writer.WriteEndElement();

                 writer.WriteStartElement("prirazen");
                 writer.WriteValue(typ.Value.Typ.Prirazen);
                 writer.WriteEndElement();
            }
            writer.WriteEndElement();
           
            writer.WriteEndElement();

            
            
        }
    }
}
