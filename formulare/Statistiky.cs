/*
 * Shows a dialog with two tables of monthly figures, one per dictionary given to the constructor,
 * each sorted by key and followed by a total label. The constructor builds the controls, fills
 * both lists through NaplnSeznam and puts the sums it returns into the total labels. A total shows
 * "-" when its dictionary is null or empty, and the warning label appears only when both are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace formulare
{
    /// <summary>
    /// Monthly statistics read by HlavniOkno from the saved statistics files: the waste collected
    /// per container type (litres) and the kilometres driven per vehicle. A null dictionary means
    /// that no file of the month was found; the window then says that there is no data.
    /// </summary>
    public class Statistiky : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ListView lvOdpad;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ListView lvKM;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label lCelkemOdpad;
        private Label lCelkemKM;
        private Label lZadnaData;
        private Button btnOK;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="odpad">svezeny odpad podle typu kontejneru v litrech, nebo null</param>
        /// <param name="km">najete km podle vozidel, nebo null</param>
        public Statistiky(Dictionary<string, double> odpad, Dictionary<string, double> km)
        {
            // Must run first, because the lists and labels filled below are created here.
            InitializeComponent();

            double celkemOdpad = NaplnSeznam(lvOdpad, odpad);
            double celkemKM = NaplnSeznam(lvKM, km);

            // The total is rounded only for display, from the sum of unrounded values: rows 1.004
            // and 1.004 show as 1 and 1, while the total 2.008 shows as 2.01.
            lCelkemOdpad.Text = "Celkem svezeno: " + (odpad == null || odpad.Count == 0 ? "-" : Math.Round(celkemOdpad, 2) + " l");
            lCelkemKM.Text = "Celkem najeto: " + (km == null || km.Count == 0 ? "-" : Math.Round(celkemKM, 2) + " km");

            // zadny soubor mesice nebyl nalezen
            if ((odpad == null || odpad.Count == 0) && (km == null || km.Count == 0))
            {
                lZadnaData.Visible = true;
            }
        }

        /// <summary>
        /// Fills the list sorted by name and returns the sum of the values. An empty or null
        /// dictionary gives one grey row "žádná data".
        /// </summary>
        private static double NaplnSeznam(ListView seznam, Dictionary<string, double> data)
        {
            seznam.Items.Clear();
            if (data == null || data.Count == 0)
            {
                ListViewItem prazdna = new ListViewItem("žádná data");
                prazdna.ForeColor = Color.Gray;
                seznam.Items.Add(prazdna);
                // The constructor prints "-" in this case, so this zero is never shown.
                return 0;
            }

            List<string> klice = new List<string>(data.Keys);
            // Sorts a copy of the keys because dictionary order is not defined; the current
            // culture puts accented names in local order.
            klice.Sort(StringComparer.CurrentCulture);

            double celkem = 0;
            foreach (string klic in klice)
            {
                ListViewItem it = new ListViewItem(klic);
                it.SubItems.Add(Math.Round(data[klic], 2).ToString());
                seznam.Items.Add(it);
                // Adds the unrounded value, so rounding errors do not build up in the total.
                celkem += data[klic];
            }
            return celkem;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Enter also reaches here, since this button is the form's AcceptButton.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only on an explicit dispose, not during
            // finalization.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvOdpad = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lCelkemOdpad = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvKM = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.lCelkemKM = new System.Windows.Forms.Label();
            this.lZadnaData = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvOdpad);
            this.groupBox1.Controls.Add(this.lCelkemOdpad);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 260);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Svezený odpad";
            // 
            // lvOdpad
            // 
            this.lvOdpad.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvOdpad.FullRowSelect = true;
            this.lvOdpad.GridLines = true;
            this.lvOdpad.Location = new System.Drawing.Point(8, 19);
            this.lvOdpad.Name = "lvOdpad";
            this.lvOdpad.Size = new System.Drawing.Size(254, 208);
            this.lvOdpad.TabIndex = 0;
            this.lvOdpad.UseCompatibleStateImageBehavior = false;
            this.lvOdpad.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Typ odpadu";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Svezeno (l)";
            this.columnHeader2.Width = 100;
            // 
            // lCelkemOdpad
            // 
            this.lCelkemOdpad.AutoSize = true;
            this.lCelkemOdpad.Location = new System.Drawing.Point(8, 236);
            this.lCelkemOdpad.Name = "lCelkemOdpad";
            this.lCelkemOdpad.Size = new System.Drawing.Size(90, 13);
            this.lCelkemOdpad.TabIndex = 1;
            this.lCelkemOdpad.Text = "Celkem svezeno:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvKM);
            this.groupBox2.Controls.Add(this.lCelkemKM);
            this.groupBox2.Location = new System.Drawing.Point(290, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(270, 260);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Najeté kilometry";
            // 
            // lvKM
            // 
            this.lvKM.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lvKM.FullRowSelect = true;
            this.lvKM.GridLines = true;
            this.lvKM.Location = new System.Drawing.Point(8, 19);
            this.lvKM.Name = "lvKM";
            this.lvKM.Size = new System.Drawing.Size(254, 208);
            this.lvKM.TabIndex = 0;
            this.lvKM.UseCompatibleStateImageBehavior = false;
            this.lvKM.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Vozidlo";
            this.columnHeader3.Width = 130;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Najeto (km)";
            this.columnHeader4.Width = 100;
            // 
            // lCelkemKM
            // 
            this.lCelkemKM.AutoSize = true;
            this.lCelkemKM.Location = new System.Drawing.Point(8, 236);
            this.lCelkemKM.Name = "lCelkemKM";
            this.lCelkemKM.Size = new System.Drawing.Size(80, 13);
            this.lCelkemKM.TabIndex = 1;
            this.lCelkemKM.Text = "Celkem najeto:";
            // 
            // lZadnaData
            // 
            this.lZadnaData.AutoSize = true;
            this.lZadnaData.ForeColor = System.Drawing.Color.DarkRed;
            this.lZadnaData.Location = new System.Drawing.Point(12, 285);
            this.lZadnaData.Name = "lZadnaData";
            this.lZadnaData.Size = new System.Drawing.Size(330, 13);
            this.lZadnaData.TabIndex = 2;
            this.lZadnaData.Text = "Pro zvolený měsíc nejsou uložené žádné statistiky.";
            this.lZadnaData.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(485, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // Statistiky
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 315);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lZadnaData);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Statistiky";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Statistiky měsíce";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
