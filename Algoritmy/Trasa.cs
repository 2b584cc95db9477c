/*
 * Holds one collection route as an ordered list of vertex indices, plus its vehicle, display flag,
 * name, colour and drive time. Both constructors start the route hidden, with no vehicle, zero
 * drive time and a null name until one is set.
 */
using System;
using System.Collections.Generic;
using DiplomovaPrace;

namespace Algoritmy
{
	/// <summary>
	/// Sbernova trasa, doplnena o dalsi informace
	/// </summary>
	[Serializable()]
	public class Trasa: ITrasa
	{
		private List<int> seznamVrcholu;
        private IVozidlo vozidlo;
		private bool zobrazena;
		private string nazev;
        private System.Drawing.Color barva;
		private double dobaJizdy;

		/// <summary>
		/// The getter returns the live list, so a caller that adds to it changes this route.
		/// </summary>
		public List<int> SeznamVrcholu
		{
			get{ return seznamVrcholu; }
		}

        public IVozidlo Vozidlo
		{
			get{ return vozidlo; }
			set{ vozidlo = value; }
		}

		public bool Zobrazena
		{
			get{ return zobrazena; }
			set{ zobrazena = value; }
		}

		public string Nazev
		{
			get{ return nazev; }
			set{ nazev = value; }
		}

		public System.Drawing.Color Barva
		{
			get{ return barva; }
            set { barva = value; }
		}

		public double DobaJizdy
		{
			get{ return dobaJizdy; }
            set { dobaJizdy = value; }
		}

		public Trasa(System.Drawing.Color barva)
		{
			seznamVrcholu = new List<int>();
			zobrazena = false;
			vozidlo = null;
			dobaJizdy = 0.00;
			this.barva = barva;
		}

        public Trasa(int[] poleVrcholu, System.Drawing.Color barva)
		{
			// The indices are copied into a new list, so later changes to poleVrcholu do not reach
			// the route.
			seznamVrcholu = new List<int>(poleVrcholu.Length);

			for (int i = 0; i < poleVrcholu.Length; i++)
			{
				seznamVrcholu.Add(poleVrcholu[i]);
			}

			zobrazena = false;
			this.barva = barva;
			vozidlo = null;
			dobaJizdy= 0.00;
		}

		///<summary>Pridava vrchol na konec trasy specifikovany indexem</summary>
		public void PridejVrchol(Int32 index)
		{
			seznamVrcholu.Add(index);
		}
 
	}
}
