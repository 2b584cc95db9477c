using System;
using System.Windows.Forms;

namespace System
{
    /// <summary>
    /// Malé okno "Probíhá výpočet...". HlavniOkno a Plany ho otevírají v DoWork svého
    /// BackgroundWorkeru (new pBar(worker); Application.Run) a zavírají ho z vlákna formuláře voláním
    /// CancelAsync workeru. Okno tedy běží ve vlastní smyčce zpráv vlákna workeru a výpočet ve vlákně
    /// formuláře. Pod Mono nesnese libgdiplus kreslení ze dvou vláken najednou a modální okno by
    /// sdílelo zásobník modálních oken s dialogy vlákna formuláře: okno proto není modální a nemá
    /// nic, co by se překreslovalo (jen popisek, žádný běžící ukazatel průběhu).
    /// Příznak zrušení má worker už od RunWorkerAsync, takže okno se zavře, i když výpočet skončí
    /// dřív, než ho worker stihne vytvořit.
    /// </summary>
    public class pBar : Form
    {
        private Label lPrubeh;
        private System.Windows.Forms.Timer tmKontrola;
        private ComponentModel.BackgroundWorker worker;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Okno, které se zavře, jakmile se zruší práce workeru.
        /// </summary>
        public pBar(ComponentModel.BackgroundWorker worker)
        {
            InitializeComponent();
            this.worker = worker;
        }

        /// <summary>
        /// The worker is cancelled (or DialogResult set) from another thread. The message loop of
        /// this window's thread notices that only when a message arrives, so the timer sends one
        /// every 100 ms and closes the window once either is seen. Under Mono a Close alone can be
        /// ignored while this window is still being shown, so the timer stops only once it is hidden.
        /// </summary>
        private void tmKontrola_Tick(object sender, EventArgs e)
        {
            if (worker.CancellationPending)
                this.DialogResult = DialogResult.Cancel;
            if (this.DialogResult != DialogResult.None)
            {
                this.Close();
                if (!this.Visible)
                    tmKontrola.Stop();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lPrubeh = new System.Windows.Forms.Label();
            this.tmKontrola = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lPrubeh
            // 
            this.lPrubeh.AutoSize = true;
            this.lPrubeh.Location = new System.Drawing.Point(12, 12);
            this.lPrubeh.Name = "lPrubeh";
            this.lPrubeh.Size = new System.Drawing.Size(100, 13);
            this.lPrubeh.TabIndex = 0;
            this.lPrubeh.Text = "Probíhá výpočet...";
            // 
            // tmKontrola
            // 
            this.tmKontrola.Enabled = true;
            this.tmKontrola.Interval = 100;
            this.tmKontrola.Tick += new System.EventHandler(this.tmKontrola_Tick);
            // 
            // pBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 37);
            this.Controls.Add(this.lPrubeh);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Čekejte prosím";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
