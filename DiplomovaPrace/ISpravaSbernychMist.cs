using System.Collections.Generic;

namespace DiplomovaPrace
{
    public interface ISpravaSbernychMist : ISouradnice
    {  
        /// <summary>
        /// Implementations save to file on change and throw when the point is missing.
        /// </summary>
        bool OdeberSberneMisto(ISberneMisto stanice);
        void PridejSberneMisto(ISberneMisto stanice);
        List<ISberneMisto> SeznamSbernychMist { get; } // vraci seznam smetnych kosu
        bool JeVSeznamu(ISberneMisto sm); // kontroluje jestli je dane sber misto v seznamu
        /// <summary>
        /// A null new type removes containers of the old type from every point.
        /// </summary>
        void UpravKontejnery(TypKontejneru tkOld, TypKontejneru tkNew); // uprava, pridani, smazani typu kontejneru v celem sez sber mist
        void UlozitNastaveni(); // ulozi do souboru

        void RestartDataVyberuJedenDen(); // restartuje datum vyberu u vsechn smetnych kosu o den zpet
        void RestartDataPlanu(); // restartuje datum planovaneho vyberu u vsechn smetnych kosu relativne k frekvenci vyberu
    }
}
