/*
 * Declares the contract for a map display. It covers zooming around an image point, rendering the
 * current map into an image of a requested size, and adding layers from files or removing them by
 * name. Points and lines are added, moved and removed by layer name. It also exposes the map
 * centre, the work and show layers, a layer count, a distance matrix built from an
 * ISpravaSbernychMist, and conversion between image and world coordinates.
 */
using System.IO;
using System.Drawing;

using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

using DiplomovaPrace;

using Point = GisSharpBlog.NetTopologySuite.Geometries.Point;

namespace Zobrazeni
{
    public interface IZobrazeni
    {
        #region Přiblížení, oddálení
        void Priblizeni(PointF bod);
        void Priblizeni(PointF bod, int kolikrat);

        void Oddaleni(PointF bod);
        void Oddaleni(PointF bod, int kolikrat);
        #endregion

        #region Získání aktuální mapy
        Image DejObrazekMapy(Size velikost);
        #endregion

        #region Přidání a odebrání vrstev
        bool PridejVrstvu(FileInfo soubor);

        bool OdeberVrstvu(string nazevVrstvy);
        #endregion

        #region Získání dat vrstev
        /// <summary>
        /// The centre and the two conversion methods use SharpMap's point type, while the point and
        /// line members use the NetTopologySuite Point aliased above.
        /// </summary>
        SharpMap.Geometries.Point StredMapy { get; set; }
        // Vrstva s nimiž se pracuje
        SpravaVrstev WorkLayer { get; }
        // Vrstva která se zobrazuje
        SpravaVrstev ShowLayer { get; }

        // Počet všech vrstev
        int PocetVrstev { get; }

        #endregion

        #region Vypocet
        double[,] DejDistancniMaticiBodu(ISpravaSbernychMist spravaSbernychMist);
        #endregion

        #region Body

        #region Pridani
        // Bool pro kontrolu duplicity
        bool ExistujeBod(string nazevBodu);
        Point PridejBod(Point souradnice, string popisek, string nazevVrstvy, Color barva, bool zahrnoutDoVypoctu);
        #endregion

        #region Uprava
        void UpravBod(string nazevVrstvy, Point souradnice);
        #endregion

        #region Odebrání
        bool OdeberBod(string nazevVrstvy);
        #endregion

        #region Hledání nejblizšího bodu
        /// <summary>
        /// Returns a point from the given collection and reports that point's position in the
        /// collection through pozice.
        /// </summary>
        Point NejblizsiBod(Point bod, IGeometryCollection mnozinaObjektu, out int pozice);
        #endregion

        #endregion

        #region Čáry
        void PridejCaru(string nazevVrstvy, Point[] body, string popisek, Color barva, int sirka);

        bool OdeberCaru(string nazevVrstvy);
        #endregion






       
        #region Popisky

        #region Pomocne funkce
        SharpMap.Geometries.Point ImageToWorld(PointF bod);
        PointF WorldToImage(SharpMap.Geometries.Point bod);
        #endregion

        void ZrusPopisky();
        void ZobrazPopisky();
        
        #endregion
    }
}
