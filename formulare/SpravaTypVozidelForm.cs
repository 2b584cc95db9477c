/*
 * A dialog for managing vehicle types, which changes the three stores passed to its constructor
 * directly as each button is pressed. The combo box offers container types whose Prirazen flag is
 * false, and the list box holds the ones picked for the type being built. The add and remove
 * container buttons move entries between the two, keep typKontejneru in step and set or clear
 * Prirazen in the store. Saving builds a TypVozidla from the text boxes and typKontejneru. It
 * either adds the type or, after btnUprav_Click, replaces the edited one and repoints its
 * vehicles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DiplomovaPrace;

namespace formulare
{
    public partial class SpravaTypVozidelForm : Form
    {
        /// <summary>
        /// True from a successful btnUprav_Click until the next successful save; it switches saving
        /// between adding and replacing.
        /// </summary>
        private bool upravy = false;
        private SpravaTypKontejneru kontejnery;
        private SpravaTypuVozidel vozidlaTyp;
        private ISpravaVozidel vozidla;

        /// <summary>
        /// The stored instance being edited; after replacement it is still the key used to find
        /// that type's vehicles.
        /// </summary>
        private TypVozidla upravovanyTyp = null;

        /// <summary>
        /// Working list of container types for the type being built; after each save a new list is
        /// assigned rather than the old one cleared.
        /// </summary>
        private List<TypKontejneru> typKontejneru = null;

        public SpravaTypVozidelForm(SpravaTypuVozidel typyVozidel, SpravaTypKontejneru typyKontejneru, ISpravaVozidel vozy)
        {
            InitializeComponent();
            this.vozidlaTyp = typyVozidel;
            this.kontejnery = typyKontejneru;
            this.vozidla = vozy;
            this.typKontejneru = new List<TypKontejneru>();

            // Only unassigned container types are offered; the same index i is used for
            // SeznamTypuKontejneru and DejKontejner.
            for (int i = 0; i < this.kontejnery.Pocet; i++)
            {
                if(!this.kontejnery.SeznamTypuKontejneru[i].Prirazen)
                   cbTypKontejneru.Items.Add(this.kontejnery.DejKontejner(i)); 
            }

            // Each row holds the name in column 0 and the capacity in column 1; the remove and
            // edit handlers find types by reading the name from SubItems[0].
            for (int i = 0; i < this.vozidlaTyp.Pocet; i++)
            {
                ListViewItem item = new ListViewItem(vozidlaTyp.TypyVozidel[i].Nazev);
                item.SubItems.Add(vozidlaTyp.TypyVozidel[i].Kapacita.ToString());
                lvTypVozidla.Items.Add(item);
            }
            
        }

        private void btnPridejTypVozidla_Click(object sender, EventArgs e)
        {
            try
            {
                if(tbNazev.Text == "" || tbKapacita.Text == "" || tbVysyp.Text == "")
                {
                    throw new ApplicationException("Položky musí být vyplněné.");
                }

                double kapacita;
                // double.TryParse without a culture argument uses the current culture, so the
                // decimal separator depends on system settings.
                if (!double.TryParse(tbKapacita.Text, out kapacita))
                {
                    throw new InvalidCastException("Zadané číslo není typu double.");
                }

                int vysyp;
                if (!int.TryParse(tbVysyp.Text, out vysyp))
                {
                    throw new InvalidCastException("Zadaný text není číslo.");
                }

                // At least one container type must have been moved into the list box.
                if (lbKontejnery.Items == null | lbKontejnery.Items.Count == 0)
                {
                    throw new ApplicationException("Vyplňte typ kontejneru.");
                }

                TypVozidla novyTyp = new TypVozidla(tbNazev.Text, kapacita, typKontejneru, vysyp);

                if(!upravy)
                {
                    // A false return means the store rejected the type, and the message is shown
                    // through the catch below.
                    if (!vozidlaTyp.PridejTypVozidla(novyTyp))
                    {
                        throw new ApplicationException("Kontejner s těmito údaji již v seznamu kontejnerů existuje.");
                    }
                }
                else
                {
                    // The type is replaced in the store first; vehicles are then looked up by the
                    // old instance, upravovanyTyp, so each one can be pointed at the new type.
                    vozidlaTyp.UpravTypVozidla(upravovanyTyp, novyTyp);
                    List<IVozidlo> vozidlaTypu = vozidla.DejVozidla(upravovanyTyp);

                    if (vozidlaTypu != null)
                    {
                        for (int i = 0; i < vozidlaTypu.Count; i++)
                        {
                            vozidlaTypu[i].TypVozu = novyTyp;
                            vozidla.UpravVozidlo(vozidlaTypu[i]);
                        }
                    }
                    // Edit mode ends only here; any exception thrown earlier leaves it set for the
                    // next attempt.
                    upravy = false;
                }

                // In edit mode the old row was already removed by btnUprav_Click, so this row
                // takes its place.
                ListViewItem item = new ListViewItem(novyTyp.Nazev);
                item.SubItems.Add(novyTyp.Kapacita.ToString());
                lvTypVozidla.Items.Add(item);

                tbNazev.Text = "";
                tbKapacita.Text = "";
                cbTypKontejneru.SelectedItem = null;
                tbVysyp.Text = "";
                lbKontejnery.Items.Clear();
                typKontejneru = new List<TypKontejneru>();
            }
            catch(Exception ex)
            {
                // Every validation failure ends here; a failure before the add or replace step
                // leaves the stores untouched.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }            
        }

        private void btnOdeber_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Odebráním typu vozidla se smažou všechna vozidla obsahující daný typ. Pokračovat?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // With no row selected, SelectedIndices[0] throws and the catch shows the
                    // select-a-type message; any other exception in this block shows the same
                    // text.
                    int index = lvTypVozidla.SelectedIndices[0];
                    string nazev = lvTypVozidla.Items[index].SubItems[0].Text;
                    // Built from the selected row's name alone, with capacity 1, no container
                    // types and 0, and passed to OdeberTypVozidla and DejVozidla below.
                    TypVozidla hledanyTyp = new TypVozidla(nazev, 1, new List<TypKontejneru>(), 0);

                    // Hands the removed type's container types back to the combo box and clears their
                    // assigned flag in the store, so other vehicle types can use them again.
                    foreach (TypKontejneru tk in vozidlaTyp.DejTypVozidla(nazev).TypKont)
                    {
                        // Matching uses Equals; an index of -1 makes the indexer throw, which
                        // lands in the catch.
                        int ind = kontejnery.SeznamTypuKontejneru.FindIndex(typK => typK.Equals(tk));
                        kontejnery.SeznamTypuKontejneru[ind].Prirazen = false;
                        cbTypKontejneru.Items.Add(kontejnery.SeznamTypuKontejneru[ind]);
                    }

                    // The type leaves the store and the list view first, and its vehicles are
                    // deleted afterwards; a null result from DejVozidla ends the handler.
                    vozidlaTyp.OdeberTypVozidla(hledanyTyp);
                    lvTypVozidla.Items.RemoveAt(index);

                    List<IVozidlo> vozidlaTypu = vozidla.DejVozidla(hledanyTyp);

                    if (vozidlaTypu == null) return;

                    for (int i = 0; i < vozidlaTypu.Count; i++)
                    {
                        vozidla.OdeberVozidlo(vozidlaTypu[i]);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Vyberte typ vozidla ze seznamu.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            
        }

        private void btnUprav_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set only once the selected type is found; if nothing is selected the
                // empty catch leaves it as it was, and the next save adds a new type.
                int index = lvTypVozidla.SelectedIndices[0];
                string nazev = lvTypVozidla.Items[index].SubItems[0].Text;
                // The stored instance is fetched by name and kept as upravovanyTyp for the later
                // replace and vehicle lookup.
                upravovanyTyp = vozidlaTyp.DejTypVozidla(nazev);
                upravy = true;

                tbNazev.Text = nazev;
                tbKapacita.Text = upravovanyTyp.Kapacita.ToString();
                tbVysyp.Text = upravovanyTyp.PocetVysypu.ToString();
                // A copy of the type's container list, so removing entries while editing changes
                // typKontejneru and not upravovanyTyp.TypKont.
                typKontejneru = new List<TypKontejneru>();
                for (int j = 0; j < upravovanyTyp.TypKont.Count; j++)
                {
                    typKontejneru.Add(upravovanyTyp.TypKont[j]);
                }
               
                cbTypKontejneru.SelectedItem = upravovanyTyp;

                // The row disappears now and is added back when the edited type is saved.
                lvTypVozidla.Items.RemoveAt(index);
                for (int j = 0; j < upravovanyTyp.TypKont.Count; j++)
                {
                    lbKontejnery.Items.Add(typKontejneru[j]);
                }               
            }
            catch { }
        }

        private void btnPridejKont_Click(object sender, EventArgs e)
        {
            try
            {
                if(cbTypKontejneru.SelectedItem == null)
                {
                    throw new ApplicationException("Vyberte prosím jednu z možností.");
                }

                int ind;
                TypKontejneru tk = (TypKontejneru)cbTypKontejneru.SelectedItem;
                // The flag is set on the selected instance, and at 487 also on the store entry
                // that Equals finds, which need not be the same object.
                tk.Prirazen = true;

                // Choosing a container type already in the working list does nothing.
                if (!typKontejneru.Contains(tk))
                {
                    ind = kontejnery.SeznamTypuKontejneru.FindIndex(typK => typK.Equals(tk));
                    kontejnery.SeznamTypuKontejneru[ind].Prirazen = true;

                    typKontejneru.Add(tk);
                    lbKontejnery.Items.Add(tk);
                    // Removing it from the combo box stops it from being picked again until it is
                    // handed back.
                    cbTypKontejneru.Items.Remove(tk);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnOdeberKontejner_Click(object sender, EventArgs e)
        {
            int ind;

            TypKontejneru tk = (TypKontejneru)lbKontejnery.SelectedItem;
            // With nothing selected in the list box the click is ignored.
            if (tk == null) return;
            typKontejneru.Remove(tk);
            lbKontejnery.Items.Remove(tk);
            // Reverses btnPridejKont_Click: the type goes back to the combo box and its flag in
            // the store is cleared.
            cbTypKontejneru.Items.Add(tk);

            ind = kontejnery.SeznamTypuKontejneru.FindIndex(typK => typK.Equals(tk));
            kontejnery.SeznamTypuKontejneru[ind].Prirazen = false;
        }
    }
}
