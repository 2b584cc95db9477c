/*
 * Holds the owner details of a privately owned container, either a person or a company, set once
 * in the constructor and exposed only through read-only properties.
 */
using System;

namespace DiplomovaPrace
{
    [Serializable]
    public class MajitelKontejneru
    {
        string jmeno;
        string prijmeni;
        string nazevFirmy;        
        string ulice;
        int cp;
        string mesto;
        int psc;

        public string Jmeno
        { get { return jmeno; } }
        public string Prijmeni
        { get { return prijmeni; } }
        public string Ulice
        { get { return ulice; } }
        public int CP
        { get { return cp; } }
        public string Mesto
        { get { return mesto; } }
        public int PSC
        { get { return psc; } }
        public string NazevFirmy
        { get { return nazevFirmy; } }

        // ctor
        public MajitelKontejneru(string jm, string pr, string ul, int cp, string mesto, int psc, bool firma)
        {
            // When firma is true, jm is taken as the company name, pr is ignored and both personal
            // names are left empty; otherwise the company name is empty. Example: ("Sklad", "X",
            // ...) with firma true gives NazevFirmy "Sklad" and Prijmeni "".
            if (firma)
            {
                this.nazevFirmy = jm;
                this.jmeno = "";
                this.prijmeni = "";
            }
            else
            {
                this.nazevFirmy = "";
                this.jmeno = jm;
                this.prijmeni = pr;
            }
            this.ulice = ul;
            this.cp = cp;
            this.mesto = mesto;
            this.psc = psc;
        }
    }
}
