/*
 * Edge naming its two endpoints by their indices in the graph's vertex list; both values are set
 * only in the constructor.
 */
namespace VypocetniGraf {
    public class Hrana {
        public Hrana(int pocVrchol, int konVrchol) {
            this.pocVrchol = pocVrchol;
            this.konVrchol = konVrchol;
        }
        public int PocVrchol {
            get {
                return pocVrchol;
            }
        }
        public int KonVrchol {
            get {
                return konVrchol;
            }
        }

        //atributy
        int pocVrchol;
        int konVrchol;
    }
}
