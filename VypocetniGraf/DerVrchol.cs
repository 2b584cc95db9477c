/*
 * Vertex with a description and a numeric rating that the path search uses as its distance; both
 * constructors start the rating at positive infinity, meaning not yet reached.
 */
namespace VypocetniGraf {
    public class DerVrchol : Vrchol{
        public string Popis {
            get {
                return popis;
            }
        }

        public DerVrchol() {
            ohodnoceni = double.PositiveInfinity;
        }

        public DerVrchol(string popis) {
            ohodnoceni = double.PositiveInfinity;
            this.popis = popis;
        }
        public double Ohodnoceni {
            get {
                return ohodnoceni;
            }
            set {
                ohodnoceni = value;
            }
        }

        //atributy
        string popis;
        double ohodnoceni;
    }
}
