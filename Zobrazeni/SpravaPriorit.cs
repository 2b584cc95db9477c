/*
 * Tracks entries in six ordered priority bands with cumulative counters. Each counter equals the
 * entries in its own band plus all lower bands, so it marks where that band ends in one combined
 * ordering. Adding or removing under a priority shifts that counter and every higher one. Removal
 * by position first finds the band that contains the position.
 */
namespace Zobrazeni
{
    /// <summary>
    /// Declaration order runs from the lowest band to the highest and matches the cascade order
    /// used in Pridej and Odeber.
    /// </summary>
    enum Priority { pozadi, caryPod, caryNad, body, popisky, dulezite };

    class SpravaPriorit
    {
        private int pozadi = 0;
        private int caryPod = 0;
        private int caryNad = 0;
        private int body = 0;
        private int popisky = 0;
        private int dulezite = 0;

        public int PozadiCount { get { return pozadi; } }
        public int CaryPodCount { get { return caryPod; } }
        public int CaryNadCount { get { return caryNad; } }
        public int BodyCount { get { return body; } }
        public int PopiskyCount { get { return popisky; } }
        public int DuleziteCount { get { return dulezite; } }

        /// <summary>
        /// Increments the chosen band's counter and every later one, leaving lower bands untouched;
        /// for example, adding pozadi then body gives pozadi 1, caryPod 1, caryNad 1, body 2,
        /// popisky 2, dulezite 2.
        /// </summary>
        public void Pridej(Priority priorita)
        {
            switch (priorita)
            {
                case Priority.pozadi:
                    pozadi++;
                    caryPod++;
                    caryNad++;
                    body++;
                    popisky++;
                    dulezite++;
                    break;
                case Priority.caryPod:
                    caryPod++;
                    caryNad++;
                    body++;
                    popisky++;
                    dulezite++;
                    break;
                case Priority.caryNad:
                    caryNad++;
                    body++;
                    popisky++;
                    dulezite++;
                    break;
                case Priority.body:
                    body++;
                    popisky++;
                    dulezite++;
                    break;
                case Priority.popisky:
                    popisky++;
                    dulezite++;
                    break;
                case Priority.dulezite:
                    dulezite++;
                    break;
            }
        }

        /// <summary>
        /// Mirror of Pridej, decrementing the chosen counter and every later one so the cumulative
        /// ends stay ordered.
        /// </summary>
        public void Odeber(Priority priorita)
        {
            switch (priorita)
            {
                case Priority.pozadi:
                    pozadi--;
                    caryPod--;
                    caryNad--;
                    body--;
                    popisky--;
                    dulezite--;
                    break;
                case Priority.caryPod:
                    caryPod--;
                    caryNad--;
                    body--;
                    popisky--;
                    dulezite--;
                    break;
                case Priority.caryNad:
                    caryNad--;
                    body--;
                    popisky--;
                    dulezite--;
                    break;
                case Priority.body:
                    body--;
                    popisky--;
                    dulezite--;
                    break;
                case Priority.popisky:
                    popisky--;
                    dulezite--;
                    break;
                case Priority.dulezite:
                    dulezite--;
                    break;
            }
        }

        /// <summary>
        /// Picks the first band whose cumulative counter is at least index and removes one entry
        /// from it; with pozadi, caryPod and caryNad at 1 and the rest at 3, index 1 removes from
        /// pozadi, index 2 or 3 falls through to body, and index 0 also lands in pozadi.
        /// </summary>
        public void Odeber(int index)
        {
            if (index <= pozadi)
            {
                Odeber(Priority.pozadi);
            }
            else if (index <= caryPod)
            {
                Odeber(Priority.caryPod);
            }
            else if (index <= caryNad)
            {
                Odeber(Priority.caryNad);
            }
            else if (index <= body)
            {
                Odeber(Priority.body);
            }
            else if (index <= popisky)
            {
                Odeber(Priority.popisky);
            }
            else if (index <= dulezite)
            {
                // An index above dulezite, the total count, matches no band and changes nothing.
                Odeber(Priority.dulezite);
            }
        }
    }
}
