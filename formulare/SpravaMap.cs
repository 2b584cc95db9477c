/*
 * Lets the user view and edit the map layers of an IZobrazeni. NactiVrstvy fills one list view
 * from ShowLayer and another from WorkLayer. Selecting a row in either list loads that layer into
 * the shared editor, and btUpravit_Click writes the chosen colour and width back and saves both
 * layer sets. The fields aktivni and aktivniVrstva carry the selection from the selection handlers
 * to the edit button, so a row must be picked before Upravit does anything. Background layers can
 * also be added from a shapefile or removed by name, after which both lists are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SharpMap.Styles;
using Zobrazeni;

namespace formulare
{
    public partial class SpravaMap : Form
    {

        Zobrazeni.IZobrazeni vykresleni;

        //Zda je uprava aktivni.
        bool aktivni = false;
        //Aktivni vrstva, jake nastaveni se uklada.
        Zobrazeni.Vrstva aktivniVrstva;

       
        /// <summary>
        /// InitializeComponent must run first, because it creates the list views that NactiVrstvy
        /// fills.
        /// </summary>
        public SpravaMap(Zobrazeni.IZobrazeni vykresleni)
        {
            InitializeComponent();
            this.vykresleni = vykresleni;
            
            NactiVrstvy();
        }

        
        /// <summary>
        /// Načítá vrstvy ze třídy.
        /// </summary>
        public void NactiVrstvy()
        {
            // Both lists are rebuilt from scratch, so row N always matches item N of SeznamVrstev;
            // the selection handlers depend on this when they index by the selected row.
            lwLayers.Items.Clear();
            ListViewItem polozka;
            //polozky listview
            List<ListViewItem> polozky = new List<ListViewItem>();
            ListViewItem.ListViewSubItem sub;
                        
            //vrstvy pozadí
            foreach(Zobrazeni.Vrstva vrstva in vykresleni.ShowLayer.SeznamVrstev)
            {
                //nactena vrstva
                polozka = new ListViewItem(vrstva.Nazev);//nazev vrstvy
                // Without this, sub-items take the row's style and the colour set on the colour
                // cell would not show.
                polozka.UseItemStyleForSubItems = false;

                //barva vrstvy
                sub = new ListViewItem.ListViewSubItem();
                // ToKnownColor returns 0 for a colour without a known name, and 0 prints as "0".
                // For example, Color.Red gives "Red", while a colour made from ARGB values falls
                // back to its hex Name.
                sub.Text = vrstva.Barva.ToKnownColor().ToString();
                sub.ForeColor = vrstva.Barva;

                //pokud je výsledek 0, je barva vytvořena uživatelem
                if(sub.Text == "0")
                    sub.Text = vrstva.Barva.Name;
                polozka.SubItems.Add(sub);

                polozka.SubItems.Add(vrstva.StylTvaru.Line.Width.ToString());
                polozka.SubItems.Add(vrstva.StylTvaru.Enabled.ToString());

                polozky.Add(polozka);
            }
            lwLayers.Items.AddRange(polozky.ToArray());

        

            //nacteni pracovnich vrstev
            lwLayersWork.Items.Clear();
            //vymazu puvodni

            polozky = new List<ListViewItem>();
            
            //nacita pracovni vrstvy
            foreach (Zobrazeni.Vrstva vrstva in vykresleni.WorkLayer.SeznamVrstev)
            { 
                //nactena vrstva
                polozka = new ListViewItem(vrstva.Nazev);//nazev vrstvy
                polozka.UseItemStyleForSubItems = false;

                //barva vrstvy
                sub = new ListViewItem.ListViewSubItem();
                sub.Text = vrstva.Barva.ToKnownColor().ToString();
                
                //pokud je výsledek 0, je barva vytvořena uživatelem
                if (sub.Text == "0")
                    sub.Text = vrstva.Barva.Name;

                // Unlike the background list, the working list shows the layer colour as the cell
                // background, not the text colour.
                sub.BackColor = vrstva.Barva;

                polozka.SubItems.Add(sub);

                polozka.SubItems.Add(vrstva.StylTvaru.Line.Width.ToString());
                polozka.SubItems.Add(vrstva.StylTvaru.Enabled.ToString());

                polozky.Add(polozka);
               
            }
            lwLayersWork.Items.AddRange(polozky.ToArray());
        }


        private void lwLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Clearing the list also raises this event with nothing selected, so the count check
            // keeps the editor unchanged.
            if (lwLayers.SelectedIndices.Count != 0)
            {
                NastavNastaveni(vykresleni.ShowLayer.SeznamVrstev[lwLayers.SelectedIndices[0]]);
                aktivni = true;
            }
        }

        private void lwLayersWork_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lwLayersWork.SelectedIndices.Count != 0)
            {
                NastavNastaveni(vykresleni.WorkLayer.SeznamVrstev[lwLayersWork.SelectedIndices[0]]);
                aktivni = true;
            }
        }

        private void NastavNastaveni(Zobrazeni.Vrstva vrstva)
        {
            aktivniVrstva = vrstva;
            lbNazevVrstvy.Text = aktivniVrstva.Nazev;
            btBarva.BackColor = aktivniVrstva.Barva;
            // The width is truncated to fit the spinner, so 2.7 shows as 2. The width must lie in
            // the spinner's range of 1 to 10.
            nudSirka.Value = (int)aktivniVrstva.StylTvaru.Line.Width;
        }

        private void btBarva_Click(object sender, EventArgs e)
        {
            if (cdBarva.ShowDialog() == DialogResult.OK)
            {
                btBarva.BackColor = cdBarva.Color;

            }
        }

        private void btUpravit_Click(object sender, EventArgs e)
        {
            // With no row picked since the last edit, aktivniVrstva may be null or stale, so
            // nothing is written.
            if(!aktivni) return;

            aktivniVrstva.Barva = btBarva.BackColor;
            aktivniVrstva.StylTvaru.Line.Width = (float)nudSirka.Value;
            // The lists are reloaded before the editor is reset, so the edited values appear at
            // once.
            NactiVrstvy();
            NastavNaPuvodni();

            //ulozim
            vykresleni.ShowLayer.UlozitNastaveni();
            vykresleni.WorkLayer.UlozitNastaveni();
            // The next edit needs a fresh selection.
            aktivni = false;
        }

        //nastavuje tutko na puvodni hodnoty
        private void NastavNaPuvodni()
        {
            btBarva.BackColor = Color.Gray;
            nudSirka.Value = 1;
            lbNazevVrstvy.Text = "_";
        }

        private void btKonec_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //vrstvy pozadí
        private void btPridatShow_Click(object sender, EventArgs e)
        {
            try
            {
                ofdPridej.Filter = "shp files (*.shp)|*.shp";

                if (ofdPridej.ShowDialog() == DialogResult.OK)
                {
                    // A file the layer code rejects raises an exception, which is shown as a
                    // warning instead of closing the form.
                    vykresleni.PridejVrstvu(new FileInfo(ofdPridej.FileName));
                    NactiVrstvy();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btOdebratShow_Click(object sender, EventArgs e)
        {
            try
            {
                if (lwLayers.SelectedIndices.Count != 0)
                {
                    // The layer is removed by its name, taken from the row text that NactiVrstvy
                    // set to vrstva.Nazev. Only the background list offers removal.
                    vykresleni.OdeberVrstvu(lwLayers.Items[lwLayers.SelectedIndices[0]].Text);
                    NactiVrstvy();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Varovani", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
