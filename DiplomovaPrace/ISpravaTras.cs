using GeoAPI.Geometries;

namespace DiplomovaPrace
{
    // interface reprezentuje spravu trasy jenoho smatoveho vozu
    // proto jiz obsahuje TypVozidla
    public interface ISpravaTras
    {
        /// <summary>
        /// The vehicle type shared by all routes managed here.
        /// </summary>
        TypVozidla Vozidlo { get; }
        /// <summary>
        /// Returns the route as vertex indices into the full list of points.
        /// </summary>
        int[] DejTrasu(int index); // metoda dle zadaneho indexu vrati jednu trasu
        ITrasa VratTrasu(int index); // vrati trasu dle zadaneho indexu
        ITrasa DejTrasuVozu(IVozidlo vuz); // vrati trasu dle zadaneho vozidla


        int PocetTras
        {
            get; // vrati pocet tras
        }
    }
}
