using System;
using System.Collections.Generic;

using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace DiplomovaPrace
{
    public interface ISberneMisto
    {
        string Nazev { get; set; } // nazev sberneho mista    
        /// <summary>
        /// A point holds at most one container per type, because the dictionary key is
        /// TypKontejneru.
        /// </summary>
        Dictionary<TypKontejneru, IKontejner> Kontejner { get; set; }
        GisSharpBlog.NetTopologySuite.Geometries.Point Souradnice { get; set; } // pozice anekde ve 3D prostoru
        MajitelKontejneru Majitel { get; set; } // pokud je soukroma popelnice uleni majitele jinak primo obecni

        /// <summary>
        /// plan selects whether the planned or the actual pickup date is set.
        /// </summary>
        bool NastavPosledniVyber(DateTime datum, TypKontejneru tk, bool plan); // nastavi datum posledniho odvozu od zacatku prace s programem

        Dictionary<TypKontejneru, IKontejner> DejKontejnery(TypVozidla tv);
    }
}
