namespace formulare
{
    partial class SpravaMap
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lwLayers = new System.Windows.Forms.ListView();
            this.chNazev = new System.Windows.Forms.ColumnHeader();
            this.chBarvaVrstvy = new System.Windows.Forms.ColumnHeader();
            this.chSirka = new System.Windows.Forms.ColumnHeader();
            this.gbUpravaVrstvy = new System.Windows.Forms.GroupBox();
            this.nudSirka = new System.Windows.Forms.NumericUpDown();
            this.btBarva = new System.Windows.Forms.Button();
            this.lbNazevVrstvy = new System.Windows.Forms.Label();
            this.lbSirka = new System.Windows.Forms.Label();
            this.lbBarva = new System.Windows.Forms.Label();
            this.lbVrstva = new System.Windows.Forms.Label();
            this.btUpravit = new System.Windows.Forms.Button();
            this.cdBarva = new System.Windows.Forms.ColorDialog();
            this.ofdPridej = new System.Windows.Forms.OpenFileDialog();
            this.btKonec = new System.Windows.Forms.Button();
            this.lwLayersWork = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.gbPracovni = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btOdebratShow = new System.Windows.Forms.Button();
            this.btPridatShow = new System.Windows.Forms.Button();
            this.gbUpravaVrstvy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSirka)).BeginInit();
            this.gbPracovni.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lwLayers
            // 
            this.lwLayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNazev,
            this.chBarvaVrstvy,
            this.chSirka});
            this.lwLayers.FullRowSelect = true;
            this.lwLayers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lwLayers.Location = new System.Drawing.Point(6, 19);
            this.lwLayers.Name = "lwLayers";
            this.lwLayers.Size = new System.Drawing.Size(386, 135);
            this.lwLayers.TabIndex = 0;
            this.lwLayers.UseCompatibleStateImageBehavior = false;
            this.lwLayers.View = System.Windows.Forms.View.Details;
            this.lwLayers.SelectedIndexChanged += new System.EventHandler(this.lwLayers_SelectedIndexChanged);
            // 
            // chNazev
            // 
            this.chNazev.Text = "Nazev vrstvy";
            this.chNazev.Width = 188;
            // 
            // chBarvaVrstvy
            // 
            this.chBarvaVrstvy.Text = "Barva";
            this.chBarvaVrstvy.Width = 98;
            // 
            // chSirka
            // 
            this.chSirka.Text = "Sirka";
            this.chSirka.Width = 82;
            // 
            // gbUpravaVrstvy
            // 
            this.gbUpravaVrstvy.Controls.Add(this.nudSirka);
            this.gbUpravaVrstvy.Controls.Add(this.btBarva);
            this.gbUpravaVrstvy.Controls.Add(this.lbNazevVrstvy);
            this.gbUpravaVrstvy.Controls.Add(this.lbSirka);
            this.gbUpravaVrstvy.Controls.Add(this.lbBarva);
            this.gbUpravaVrstvy.Controls.Add(this.lbVrstva);
            this.gbUpravaVrstvy.Controls.Add(this.btUpravit);
            this.gbUpravaVrstvy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbUpravaVrstvy.Location = new System.Drawing.Point(12, 291);
            this.gbUpravaVrstvy.Name = "gbUpravaVrstvy";
            this.gbUpravaVrstvy.Size = new System.Drawing.Size(404, 83);
            this.gbUpravaVrstvy.TabIndex = 1;
            this.gbUpravaVrstvy.TabStop = false;
            this.gbUpravaVrstvy.Text = "Uprava vrstvy";
            // 
            // nudSirka
            // 
            this.nudSirka.Location = new System.Drawing.Point(168, 53);
            this.nudSirka.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSirka.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSirka.Name = "nudSirka";
            this.nudSirka.Size = new System.Drawing.Size(42, 20);
            this.nudSirka.TabIndex = 5;
            this.nudSirka.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btBarva
            // 
            this.btBarva.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btBarva.Location = new System.Drawing.Point(52, 52);
            this.btBarva.Name = "btBarva";
            this.btBarva.Size = new System.Drawing.Size(31, 25);
            this.btBarva.TabIndex = 4;
            this.btBarva.UseVisualStyleBackColor = false;
            this.btBarva.Click += new System.EventHandler(this.btBarva_Click);
            // 
            // lbNazevVrstvy
            // 
            this.lbNazevVrstvy.AutoSize = true;
            this.lbNazevVrstvy.BackColor = System.Drawing.SystemColors.Control;
            this.lbNazevVrstvy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbNazevVrstvy.ForeColor = System.Drawing.Color.Red;
            this.lbNazevVrstvy.Location = new System.Drawing.Point(52, 23);
            this.lbNazevVrstvy.Name = "lbNazevVrstvy";
            this.lbNazevVrstvy.Size = new System.Drawing.Size(14, 13);
            this.lbNazevVrstvy.TabIndex = 3;
            this.lbNazevVrstvy.Text = "_";
            // 
            // lbSirka
            // 
            this.lbSirka.AutoSize = true;
            this.lbSirka.Location = new System.Drawing.Point(128, 58);
            this.lbSirka.Name = "lbSirka";
            this.lbSirka.Size = new System.Drawing.Size(34, 13);
            this.lbSirka.TabIndex = 2;
            this.lbSirka.Text = "Sirka:";
            // 
            // lbBarva
            // 
            this.lbBarva.AutoSize = true;
            this.lbBarva.Location = new System.Drawing.Point(8, 58);
            this.lbBarva.Name = "lbBarva";
            this.lbBarva.Size = new System.Drawing.Size(38, 13);
            this.lbBarva.TabIndex = 2;
            this.lbBarva.Text = "Barva:";
            // 
            // lbVrstva
            // 
            this.lbVrstva.AutoSize = true;
            this.lbVrstva.Location = new System.Drawing.Point(6, 23);
            this.lbVrstva.Name = "lbVrstva";
            this.lbVrstva.Size = new System.Drawing.Size(40, 13);
            this.lbVrstva.TabIndex = 2;
            this.lbVrstva.Text = "Vrstva:";
            // 
            // btUpravit
            // 
            this.btUpravit.Location = new System.Drawing.Point(323, 52);
            this.btUpravit.Name = "btUpravit";
            this.btUpravit.Size = new System.Drawing.Size(75, 25);
            this.btUpravit.TabIndex = 0;
            this.btUpravit.Text = "Upravit";
            this.btUpravit.UseVisualStyleBackColor = true;
            this.btUpravit.Click += new System.EventHandler(this.btUpravit_Click);
            // 
            // ofdPridej
            // 
            this.ofdPridej.FileName = "ofd";
            // 
            // btKonec
            // 
            this.btKonec.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btKonec.Location = new System.Drawing.Point(175, 380);
            this.btKonec.Name = "btKonec";
            this.btKonec.Size = new System.Drawing.Size(75, 23);
            this.btKonec.TabIndex = 2;
            this.btKonec.Text = "Ok";
            this.btKonec.UseVisualStyleBackColor = true;
            this.btKonec.Click += new System.EventHandler(this.btKonec_Click);
            // 
            // lwLayersWork
            // 
            this.lwLayersWork.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lwLayersWork.FullRowSelect = true;
            this.lwLayersWork.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lwLayersWork.Location = new System.Drawing.Point(6, 15);
            this.lwLayersWork.Name = "lwLayersWork";
            this.lwLayersWork.Size = new System.Drawing.Size(386, 48);
            this.lwLayersWork.TabIndex = 0;
            this.lwLayersWork.UseCompatibleStateImageBehavior = false;
            this.lwLayersWork.View = System.Windows.Forms.View.Details;
            this.lwLayersWork.SelectedIndexChanged += new System.EventHandler(this.lwLayersWork_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nazev vrstvy";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Barva";
            this.columnHeader2.Width = 95;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Sirka";
            this.columnHeader3.Width = 57;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Aktivni";
            this.columnHeader4.Width = 75;
            // 
            // gbPracovni
            // 
            this.gbPracovni.Controls.Add(this.lwLayersWork);
            this.gbPracovni.Location = new System.Drawing.Point(12, 207);
            this.gbPracovni.Name = "gbPracovni";
            this.gbPracovni.Size = new System.Drawing.Size(398, 78);
            this.gbPracovni.TabIndex = 3;
            this.gbPracovni.TabStop = false;
            this.gbPracovni.Text = "Pracovni vrstva";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btOdebratShow);
            this.groupBox1.Controls.Add(this.btPridatShow);
            this.groupBox1.Controls.Add(this.lwLayers);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 189);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Vrstvy pozadí";
            // 
            // btOdebratShow
            // 
            this.btOdebratShow.Location = new System.Drawing.Point(87, 160);
            this.btOdebratShow.Name = "btOdebratShow";
            this.btOdebratShow.Size = new System.Drawing.Size(75, 23);
            this.btOdebratShow.TabIndex = 2;
            this.btOdebratShow.Text = "Odebrat";
            this.btOdebratShow.UseVisualStyleBackColor = true;
            this.btOdebratShow.Click += new System.EventHandler(this.btOdebratShow_Click);
            // 
            // btPridatShow
            // 
            this.btPridatShow.Location = new System.Drawing.Point(6, 160);
            this.btPridatShow.Name = "btPridatShow";
            this.btPridatShow.Size = new System.Drawing.Size(75, 23);
            this.btPridatShow.TabIndex = 1;
            this.btPridatShow.Text = "Pridat";
            this.btPridatShow.UseVisualStyleBackColor = true;
            this.btPridatShow.Click += new System.EventHandler(this.btPridatShow_Click);
            // 
            // SpravaMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 412);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbPracovni);
            this.Controls.Add(this.btKonec);
            this.Controls.Add(this.gbUpravaVrstvy);
            this.Name = "SpravaMap";
            this.Text = "Správa map";
            this.gbUpravaVrstvy.ResumeLayout(false);
            this.gbUpravaVrstvy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSirka)).EndInit();
            this.gbPracovni.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lwLayers;
        private System.Windows.Forms.ColumnHeader chNazev;
        private System.Windows.Forms.ColumnHeader chBarvaVrstvy;
        private System.Windows.Forms.ColumnHeader chSirka;
        private System.Windows.Forms.GroupBox gbUpravaVrstvy;
        private System.Windows.Forms.Button btUpravit;
        private System.Windows.Forms.ColorDialog cdBarva;
        private System.Windows.Forms.OpenFileDialog ofdPridej;
        private System.Windows.Forms.Button btBarva;
        private System.Windows.Forms.Label lbNazevVrstvy;
        private System.Windows.Forms.Label lbBarva;
        private System.Windows.Forms.Label lbVrstva;
        private System.Windows.Forms.NumericUpDown nudSirka;
        private System.Windows.Forms.Label lbSirka;
        private System.Windows.Forms.Button btKonec;
        private System.Windows.Forms.ListView lwLayersWork;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.GroupBox gbPracovni;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btOdebratShow;
        private System.Windows.Forms.Button btPridatShow;
    }
}
