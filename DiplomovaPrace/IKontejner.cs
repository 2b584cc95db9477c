using System;

namespace DiplomovaPrace
{
    /// <summary>
    /// One container of a given type at a collection point. RestartDataPlanu reads Frekvence as
    /// codes 1 to 5.
    /// </summary>
    public interface IKontejner
    {
        TypKontejneru Typ { get; set; } // typovy seznam kontejneru, ktere se tu nachazeji (popelnice, kontejner, ...)
        DateTime PosledniVyber { get; set; } // posledni provedeny vyber od zacatku prace s programem
        DateTime VyberPlany { get; set; }
        int Frekvence { get; set; } // frekvence vyberu
    }
}
