namespace Algoritmy
{
	/// <summary>
	/// Prvek matice uspor.
	/// </summary>
	internal class prvekMaticeUspor
	{
		private double uspory;			//uspory
		private bool naStejneSilnici;   //jsou na stejne silnici, jako dva dane body
		private int[] indexy;			//dva cisla vrcholu, kterym odpovida nejaka silnice

		public double Uspory
		{
			get{return uspory;}
		}

		public bool NaStejneSilnici
		{
			get{ return naStejneSilnici; }
		}

		public int[] Indexy
		{
			get
			{
				return indexy;
			}
		}

		public prvekMaticeUspor(double u, int[] i, bool stejnaSilnice)
		{
			uspory = u;

			// Only a pair is stored; any other length leaves indexy null, and NajdiMax would then
			// return null.
			if (i.Length == 2)
			{
				// A copy is taken so later changes to the caller's array do not alter the stored
				// pair.
				indexy = new int[2];
				indexy[0] = i[0];
				indexy[1] = i[1];
			}

			naStejneSilnici = stejnaSilnice;
		}
	}
}
