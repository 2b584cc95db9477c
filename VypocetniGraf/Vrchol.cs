using System.Collections.Generic;

namespace VypocetniGraf {
    public abstract class Vrchol {






        //metody
        public Vrchol() {
            // Each neighbour index is a key, so adding a second edge to the same neighbour throws
            // from Dictionary.Add.
            incVrcholy = new Dictionary<int, Hrana>();
        }
        public int PocetIncidHran {
            get {
                return incVrcholy.Count;
            }
        }
        public void OdeberHranu() {

        }
        public void PridejHranu(int idVrcholu, Hrana hrana) {
            // Throws ArgumentException when an edge to idVrcholu already exists.
            incVrcholy.Add(idVrcholu, hrana);
        }
        public Dictionary<int, Hrana> IncVrcholy {
            get {
                return incVrcholy;
            }
        }

        //atributy
        //klicem je id vrcholu hodnotou je hrana ktera odkazuje z tohoto vrcholu na klic
        Dictionary<int, Hrana> incVrcholy;
    }
}
