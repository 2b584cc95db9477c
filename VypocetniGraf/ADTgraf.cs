/*
 * Keeps a graph as two lists, vertices and edges, where a vertex is known by its position in the
 * vertex list and edges name their endpoints by those positions. Derived classes supply the
 * traversal.
 */
using System;
using System.Collections.Generic;

namespace VypocetniGraf {
    public abstract class ADTgraf {






        //metody
        public ADTgraf() {
            poleHran = new List<Hrana>();
            poleVrcholu = new List<Vrchol>();
        }
        public bool JePrazdny() {
            return poleVrcholu.Count == 0;
        }
        public int Mohutnost() {
            return poleVrcholu.Count;
        }
        public int PocetHran() {
            return poleHran.Count;
        }

        public void OdeberHranu(Hrana hrana) {

        }
        public void OdeberVrchol(Vrchol vrchol) {

        }
        public void VlozHranu(Hrana hrana) {
            // Both endpoint indices must already exist; the edge is stored at each endpoint keyed
            // by the other, so it is found from either side.
            poleVrcholu[hrana.PocVrchol].PridejHranu(hrana.KonVrchol, hrana);
            poleVrcholu[hrana.KonVrchol].PridejHranu(hrana.PocVrchol, hrana);
            poleHran.Add(hrana);
        }
        public void VlozVrchol(Vrchol vrchol) {
            poleVrcholu.Add(vrchol);
        }
        public int DejIndexVrcholu(Vrchol vrchol) {
            return poleVrcholu.IndexOf(vrchol);
        }
        public Vrchol DejVrchol(int index) {
            return poleVrcholu[index];
        }
        public void Vymaz() {
            poleHran.Clear();
            poleVrcholu.Clear();
        }

        abstract public void Prohlidka();

        //atributy
        protected List<Hrana> poleHran;
        protected List<Vrchol> poleVrcholu;
    }
}
