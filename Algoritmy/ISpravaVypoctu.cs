using System;
using System.Collections.Generic;
using DiplomovaPrace;

namespace Algoritmy
{
	/// <summary>
	/// Logika pro pocitani tras jednotlivych vozu svozu
	/// </summary>
    public interface ISpravaVypoctu
	{
		/// <summary>Datum, pro ktery byly trasy spocitany. Je dulezite pro posouzeni aktualnosti trasy</summary> 
		DateTime DatumVyberu { get; set; }

		/// <summary>Provede vypocet vsech tras svozu aplikace</summary>
	    List<ISpravaTras> SpocitejTrasy();

		/// <summary>
		/// Provede vypocet ujete vzdalenosti pri projizdeni aktualni trasy
		/// </summary>
		/// <param name="trasa">Posloupnost indexu odpovidajici konkretni trase</param>
		/// <param name="distancniMatice">Distancni matice sousednosti</param>
		/// <returns>Ujeta vzdalenost pri aktualni trase</returns>
		Double SpocitejKM(Int32[] trasa, Double[,] distancniMatice);

		/// <summary>
		/// Pomocna metoda, rozdeli nasbirana data do jednotlivych svozovych oblasti
		/// </summary>
		/// <param name="datum">Datum 2010-07-1 18:00:00</param>
		/// <param name="plan">Planovany, nebo prutocny sber</param>
        Boolean RozdelVypocet(ISpravaSbernychMist sbernaMista, Double[,] distancniMatice, SpravaTypKontejneru typyKontejneru, 
            SpravaTypuVozidel typyVozidel, DateTime datum, Boolean plan);
	}
}
