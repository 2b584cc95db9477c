/*
 * Shows a fixed-size about box with the program's name and a description of what it does, centred
 * on its parent.
 */
using System;
using System.Windows.Forms;

namespace formulare
{
    /// <summary>
    /// The about window (Soubor -> O programu): the program's name and purpose and an OK button.
    /// </summary>
    public class OProgramu : Form
    {
        private Label lNazev;
        private Label lPopis;
        private Button btnOK;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public OProgramu()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOK carries DialogResult OK and is both AcceptButton and CancelButton, so Enter,
        /// Escape and the button all close the window with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lNazev = new System.Windows.Forms.Label();
            this.lPopis = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lNazev
            // 
            this.lNazev.AutoSize = true;
            this.lNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lNazev.Location = new System.Drawing.Point(12, 12);
            this.lNazev.Name = "lNazev";
            this.lNazev.Size = new System.Drawing.Size(160, 20);
            this.lNazev.TabIndex = 0;
            this.lNazev.Text = "Dopravní aplikace";
            // 
            // lPopis
            // 
            this.lPopis.Location = new System.Drawing.Point(12, 44);
            this.lPopis.Name = "lPopis";
            this.lPopis.Size = new System.Drawing.Size(376, 150);
            this.lPopis.TabIndex = 1;
            this.lPopis.Text = "Program plánuje trasy svozu odpadu ve městě.\r\n\r\n"
                + "Na mapě ulic se zadávají sběrná místa s kontejnery, každý kontejner má typ a frekvenci výběru. "
                + "Typy vozidel určují, které typy kontejnerů vyvážejí a kolik uvezou.\r\n\r\n"
                + "Pro zvolený den program spočte vzdálenosti po ulicích mezi sběrnými místy, sestaví trasy vozidel "
                + "z depa a zpět (metoda úspor Clarke-Wright), přiřadí k nim vozidla a trasy vykreslí a vypíše. "
                + "Umí také plány na celé období, měsíční statistiky a sledování vozidel na mapě.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(313, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // OProgramu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(400, 235);
            this.Controls.Add(this.lNazev);
            this.Controls.Add(this.lPopis);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OProgramu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "O programu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
