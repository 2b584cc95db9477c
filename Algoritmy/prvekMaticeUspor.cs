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

		public prvekMaticeUspor(double uspory, int[] indexy, bool stejnaSilnice)
		{
			this.uspory = uspory;

			// Only a pair is stored; any other length leaves this.indexy null, and NajdiMax would then
			// return null.
			if (indexy.Length == 2)
			{
				// A copy is taken so later changes to the caller's array do not alter the stored
				// pair.
				this.indexy = new int[2];
				this.indexy[0] = indexy[0];
				this.indexy[1] = indexy[1];
			}

			naStejneSilnici = stejnaSilnice;
		}
	}
}
