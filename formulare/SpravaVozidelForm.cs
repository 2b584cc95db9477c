/*
 * Shows a Windows Forms dialog that lists the vehicles from an ISpravaVozidel store and lets the
 * user add or remove them. The constructor fills the type combo box from SpravaTypuVozidel and the
 * list view from the store. Each later change goes to the store first and then to the list view.
 * Adding creates a numbered batch of vehicles from one base name. Removing warns first, as long as
 * route managers are held, and after a Yes hides every displayed route line through IZobrazeni.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DiplomovaPrace;
using Zobrazeni;

namespace formulare
{
    public class SpravaVozidelForm : Form
    {
        // metody pro spravu dat v databazi
        ISpravaVozidel vozidla;
        SpravaTypuVozidel typyVozidel;
        SpravaTypKontejneru kontejnery;
        /// <summary>
        /// Set to null after the user confirms route cleanup once, so later removals in this dialog
        /// skip the warning and the cleanup.
        /// </summary>
        List<DiplomovaPrace.ISpravaTras> spravaTras;        
        IZobrazeni vykresleni;

        private Button btnOKVozidlo;
        private Label label1;
        private Label label2;
        private TextBox tbPocetVozidel;
        private ComboBox cbTypVozidla;
        private Button btnPridejVozidla;
        private Button btnOdeberVozidla;
        private ListView lvVozidla;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TextBox tbNazev;
        private Label label3;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="spravaVozidelDB">metody pro praci s daty o vozidlech v databazi</param>
        /// <param name="typyVozu">metody pro spravu typu vozidel v databazi</param>
        public SpravaVozidelForm(ISpravaVozidel spravaVozidelDB, SpravaTypKontejneru typyKontejneru, SpravaTypuVozidel typyVozu, List<ISpravaTras> trasy, IZobrazeni vykresleni)
        {
            InitializeComponent();
            try
            {
                this.kontejnery = typyKontejneru;
                this.typyVozidel = typyVozu;
                for (int i = 0; i < this.typyVozidel.Pocet; i++)
                {
                    // The combo items are the TypVozidla objects themselves, which lets the add
                    // handler cast SelectedItem back to TypVozidla.
                    cbTypVozidla.Items.Add(this.typyVozidel.DejTypVozidla(i));
                }

                vozidla = spravaVozidelDB;
                List<IVozidlo> vozs = vozidla.DejVozidla(this.typyVozidel);
                for (int i = 0; i < vozs.Count; i++)
                {
                    // vlozim do listview, tak, aby se zobrazily rovnou do tabulky
                    ListViewItem polozka = new ListViewItem(vozs[i].Nazev);
                    // The second column holds the type's ToString text, under the "Typ vozidla"
                    // header.
                    polozka.SubItems.Add(vozs[i].TypVozu.ToString());
                    lvVozidla.Items.Add(polozka);
                }

                this.spravaTras = trasy;
                this.vykresleni = vykresleni;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        

        // pridani vozidel
        private void btnPridejVozidla_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty name or count is rejected before the type check, so that message wins when
                // several inputs are missing.
                if (tbNazev.Text == "" || tbPocetVozidel.Text == "")
                {
                    throw new ApplicationException("Položky musí být vyplněné");
                }

                if (cbTypVozidla.SelectedItem == null)
                {
                    throw new ApplicationException("Vyberte prosím jednu z možností.");
                }
                else
                {
                    int pocet;
                    // A count of zero or less parses fine; the loop then adds nothing, but the
                    // inputs are still cleared.
                    if (!int.TryParse(tbPocetVozidel.Text, out pocet))
                    {
                        throw new InvalidCastException("Zadané číslo není typu double.");
                    }

                    for (int i = 0; i < pocet; i++)
                    {
                        // Names get a zero-based suffix, e.g. name "Truck" with count 3 gives
                        // Truck_0, Truck_1 and Truck_2.
                        string nazevVozu = tbNazev.Text + "_" + i.ToString();

                        IVozidlo voz = new Vozidlo(nazevVozu, (TypVozidla)cbTypVozidla.SelectedItem);

                        // A rejected duplicate stops the batch; vehicles already added stay in the
                        // store and the list, and the inputs are not cleared.
                        if (!vozidla.PridejVozidlo(voz))
                        {
                            throw new ApplicationException("Vozidlo musí mít unikátní název.");
                        }

                        // vlozim do listview, tak, aby se zobrazily rovnou do tabulky
                        ListViewItem polozka = new ListViewItem(voz.Nazev);
                        polozka.SubItems.Add(voz.TypVozu.ToString());
                        lvVozidla.Items.Add(polozka);
                    }

                    // Inputs are reset only after the whole batch succeeded.
                    cbTypVozidla.SelectedItem = null;
                    tbPocetVozidel.Text = "";
                    tbNazev.Text = "";
                }
            }
            catch (Exception ex)
            {                
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // odebrani vozidla
        private void btnOdeberVozidla_Click(object sender, EventArgs e)
        {
            try
            {
                // Read before route cleanup, so a click with no selection throws here and leaves the
                // shown routes and the route list as they are.
                string nazev = lvVozidla.SelectedItems[0].Text;
                // The row position is kept so the same row can be removed once the store call has
                // succeeded.
                int index = lvVozidla.SelectedIndices[0];

                // Null when no route managers were passed in or after an earlier confirmed
                // cleanup.
                if (this.spravaTras != null)
                {
                    // Answering No returns before anything is removed.
                    if (MessageBox.Show("Smazáním vozidla se smažou všechny naplánované trasy. Chcete pokrčovat?", "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // smazu cary
                        for (int i = 0; i < this.spravaTras.Count; i++)
                        {
                            for (int j = 0; j < this.spravaTras[i].PocetTras; j++)
                            {
                                // Only displayed routes have a line to remove; the lowercased
                                // route name is the key passed to OdeberCaru, and the route is
                                // then marked hidden.
                                if (this.spravaTras[i].VratTrasu(j).Zobrazena)
                                {
                                    this.vykresleni.OdeberCaru(this.spravaTras[i].VratTrasu(j).Nazev.ToLower());
                                    this.spravaTras[i].VratTrasu(j).Zobrazena = false;
                                }
                            }
                        }
                        // Only the reference is dropped here; the route managers themselves are
                        // not changed beyond the hidden flags.
                        this.spravaTras = null;
                    }
                    else return;
                }

                // If the store call throws, the row stays in the list and the general handler
                // shows the message.
                vozidla.OdeberVozidlo(nazev);
                lvVozidla.Items.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Reached when no row is selected, because indexing an empty SelectedItems throws.
                MessageBox.Show("Vyberte vozidlo ze seznamu.", "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( (disposing) && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the two Click handlers; the OK button has no
        /// handler and closes a modal dialog through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOKVozidlo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPocetVozidel = new System.Windows.Forms.TextBox();
            this.cbTypVozidla = new System.Windows.Forms.ComboBox();
            this.btnPridejVozidla = new System.Windows.Forms.Button();
            this.btnOdeberVozidla = new System.Windows.Forms.Button();
            this.lvVozidla = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbNazev = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOKVozidlo
            // 
            this.btnOKVozidlo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOKVozidlo.Location = new System.Drawing.Point(133, 379);
            this.btnOKVozidlo.Name = "btnOKVozidlo";
            this.btnOKVozidlo.Size = new System.Drawing.Size(75, 29);
            this.btnOKVozidlo.TabIndex = 1;
            this.btnOKVozidlo.Text = "OK";
            this.btnOKVozidlo.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Počet vozidel daného typu";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Typ vozided";
            // 
            // tbPocetVozidel
            // 
            this.tbPocetVozidel.Location = new System.Drawing.Point(162, 71);
            this.tbPocetVozidel.Name = "tbPocetVozidel";
            this.tbPocetVozidel.Size = new System.Drawing.Size(151, 20);
            this.tbPocetVozidel.TabIndex = 2;
            // 
            // cbTypVozidla
            // 
            this.cbTypVozidla.FormattingEnabled = true;
            this.cbTypVozidla.Location = new System.Drawing.Point(162, 44);
            this.cbTypVozidla.Name = "cbTypVozidla";
            this.cbTypVozidla.Size = new System.Drawing.Size(151, 21);
            this.cbTypVozidla.TabIndex = 1;
            // 
            // btnPridejVozidla
            // 
            this.btnPridejVozidla.Location = new System.Drawing.Point(120, 97);
            this.btnPridejVozidla.Name = "btnPridejVozidla";
            this.btnPridejVozidla.Size = new System.Drawing.Size(75, 23);
            this.btnPridejVozidla.TabIndex = 3;
            this.btnPridejVozidla.Text = "Přidej";
            this.btnPridejVozidla.UseVisualStyleBackColor = true;
            this.btnPridejVozidla.Click += new System.EventHandler(this.btnPridejVozidla_Click);
            // 
            // btnOdeberVozidla
            // 
            this.btnOdeberVozidla.Location = new System.Drawing.Point(123, 202);
            this.btnOdeberVozidla.Name = "btnOdeberVozidla";
            this.btnOdeberVozidla.Size = new System.Drawing.Size(75, 23);
            this.btnOdeberVozidla.TabIndex = 12;
            this.btnOdeberVozidla.Text = "Odeber";
            this.btnOdeberVozidla.UseVisualStyleBackColor = true;
            this.btnOdeberVozidla.Click += new System.EventHandler(this.btnOdeberVozidla_Click);
            // 
            // lvVozidla
            // 
            this.lvVozidla.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3});
            this.lvVozidla.FullRowSelect = true;
            this.lvVozidla.Location = new System.Drawing.Point(13, 19);
            this.lvVozidla.Name = "lvVozidla";
            this.lvVozidla.Size = new System.Drawing.Size(300, 177);
            this.lvVozidla.TabIndex = 13;
            this.lvVozidla.UseCompatibleStateImageBehavior = false;
            this.lvVozidla.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Název";
            this.columnHeader2.Width = 103;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Typ vozidla";
            this.columnHeader3.Width = 122;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbNazev);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnPridejVozidla);
            this.groupBox1.Controls.Add(this.cbTypVozidla);
            this.groupBox1.Controls.Add(this.tbPocetVozidel);
            this.groupBox1.Location = new System.Drawing.Point(11, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(321, 129);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Přidání vozidel";
            // 
            // tbNazev
            // 
            this.tbNazev.Location = new System.Drawing.Point(162, 18);
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.Size = new System.Drawing.Size(151, 20);
            this.tbNazev.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Název vozidel";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvVozidla);
            this.groupBox2.Controls.Add(this.btnOdeberVozidla);
            this.groupBox2.Location = new System.Drawing.Point(11, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(321, 231);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Seznam vozidel";
            // 
            // SpravaVozidelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 414);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOKVozidlo);
            this.Name = "SpravaVozidelForm";
            this.Text = "Přídání vozidel do vozového parku";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
