/*
 * Holds four static directory locations, resolved relative to two levels above the process working
 * directory; each public getter creates its directory if it is missing before returning it.
 */
using System.IO;

namespace Zobrazeni
{
    class NastaveniZobrazeni
    {
        private static DirectoryInfo showLayers = new DirectoryInfo("../../ShowLayers");
        public static DirectoryInfo ShowLayers { get { Kontrola(showLayers); return showLayers; } }

        private static DirectoryInfo workLayer = new DirectoryInfo("../../WorkLayer");
        public static DirectoryInfo WorkLayer { get { Kontrola(workLayer); return workLayer; } }

        private static DirectoryInfo tempLayers = new DirectoryInfo("../../TempLayer");
        public static DirectoryInfo TempLayers { get { Kontrola(tempLayers); return tempLayers; } }

        private static DirectoryInfo nastaveniSbernychMist = new DirectoryInfo("../../SbernaMistaSettings");
        public static DirectoryInfo NastaveniSbernychMist { get { Kontrola(nastaveniSbernychMist); return nastaveniSbernychMist; } }

        /// <summary>
        /// Creates the directory only when it is absent, and runs on every getter access rather
        /// than once.
        /// </summary>
        private static void Kontrola(DirectoryInfo dir)
        {
            if (!dir.Exists)
                dir.Create();
        }
    }
}
