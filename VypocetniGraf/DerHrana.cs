namespace VypocetniGraf {
    //třída derivovaná z hrany (ohodnocená) podporující práci s hranami ohodnocenými
    public class DerHrana:Hrana {

        //nováý atribut
        double ohodnoceni;
        public double Ohodnoceni {
            get {
                return ohodnoceni;
            }
            set {
                ohodnoceni = value;
            }
        }

        /// <summary>
        /// Weight is taken as given; the path search adds weights, so a negative value would break
        /// its distances.
        /// </summary>
        public DerHrana(int pocVrchol, int konVrchol,double ohodnoceni):base(pocVrchol, konVrchol) {
            this.ohodnoceni = ohodnoceni;
        }

    }
}
