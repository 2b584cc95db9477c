namespace formulare
{
    partial class SpravaTypVozidelForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnOdeberKontejner = new System.Windows.Forms.Button();
            this.btnPridejKont = new System.Windows.Forms.Button();
            this.lbKontejnery = new System.Windows.Forms.ListBox();
            this.tbVysyp = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbNazev = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbKapacita = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTypKontejneru = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPridejTypVozidla = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUprav = new System.Windows.Forms.Button();
            this.btnOdeber = new System.Windows.Forms.Button();
            this.lvTypVozidla = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnOdeberKontejner);
            this.groupBox1.Controls.Add(this.btnPridejKont);
            this.groupBox1.Controls.Add(this.lbKontejnery);
            this.groupBox1.Controls.Add(this.tbVysyp);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbNazev);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbKapacita);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbTypKontejneru);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnPridejTypVozidla);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 163);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Přidání typu vozidla";
            // 
            // btnOdeberKontejner
            // 
            this.btnOdeberKontejner.Location = new System.Drawing.Point(129, 105);
            this.btnOdeberKontejner.Name = "btnOdeberKontejner";
            this.btnOdeberKontejner.Size = new System.Drawing.Size(110, 23);
            this.btnOdeberKontejner.TabIndex = 10;
            this.btnOdeberKontejner.Text = "Odeber kontejner";
            this.btnOdeberKontejner.UseVisualStyleBackColor = true;
            this.btnOdeberKontejner.Click += new System.EventHandler(this.btnOdeberKontejner_Click);
            // 
            // btnPridejKont
            // 
            this.btnPridejKont.Location = new System.Drawing.Point(16, 105);
            this.btnPridejKont.Name = "btnPridejKont";
            this.btnPridejKont.Size = new System.Drawing.Size(107, 23);
            this.btnPridejKont.TabIndex = 9;
            this.btnPridejKont.Text = "Přidej kontejner";
            this.btnPridejKont.UseVisualStyleBackColor = true;
            this.btnPridejKont.Click += new System.EventHandler(this.btnPridejKont_Click);
            // 
            // lbKontejnery
            // 
            this.lbKontejnery.FormattingEnabled = true;
            this.lbKontejnery.Location = new System.Drawing.Point(245, 72);
            this.lbKontejnery.Name = "lbKontejnery";
            this.lbKontejnery.Size = new System.Drawing.Size(120, 56);
            this.lbKontejnery.TabIndex = 8;
            // 
            // tbVysyp
            // 
            this.tbVysyp.Location = new System.Drawing.Point(129, 45);
            this.tbVysyp.Name = "tbVysyp";
            this.tbVysyp.Size = new System.Drawing.Size(100, 20);
            this.tbVysyp.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Průměrný počet výsypů";
            // 
            // tbNazev
            // 
            this.tbNazev.Location = new System.Drawing.Point(88, 19);
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.Size = new System.Drawing.Size(100, 20);
            this.tbNazev.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Název vozidla";
            // 
            // tbKapacita
            // 
            this.tbKapacita.Location = new System.Drawing.Point(297, 19);
            this.tbKapacita.Name = "tbKapacita";
            this.tbKapacita.Size = new System.Drawing.Size(68, 20);
            this.tbKapacita.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Kapacita vozidla";
            // 
            // cbTypKontejneru
            // 
            this.cbTypKontejneru.FormattingEnabled = true;
            this.cbTypKontejneru.Location = new System.Drawing.Point(108, 72);
            this.cbTypKontejneru.Name = "cbTypKontejneru";
            this.cbTypKontejneru.Size = new System.Drawing.Size(121, 21);
            this.cbTypKontejneru.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Typ kontejneru";
            // 
            // btnPridejTypVozidla
            // 
            this.btnPridejTypVozidla.Location = new System.Drawing.Point(260, 134);
            this.btnPridejTypVozidla.Name = "btnPridejTypVozidla";
            this.btnPridejTypVozidla.Size = new System.Drawing.Size(97, 23);
            this.btnPridejTypVozidla.TabIndex = 3;
            this.btnPridejTypVozidla.Text = "Přidej typ vozidla";
            this.btnPridejTypVozidla.UseVisualStyleBackColor = true;
            this.btnPridejTypVozidla.Click += new System.EventHandler(this.btnPridejTypVozidla_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnUprav);
            this.groupBox2.Controls.Add(this.btnOdeber);
            this.groupBox2.Controls.Add(this.lvTypVozidla);
            this.groupBox2.Location = new System.Drawing.Point(12, 181);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(372, 190);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Odebrání typu vozidla";
            // 
            // btnUprav
            // 
            this.btnUprav.Location = new System.Drawing.Point(108, 158);
            this.btnUprav.Name = "btnUprav";
            this.btnUprav.Size = new System.Drawing.Size(75, 23);
            this.btnUprav.TabIndex = 4;
            this.btnUprav.Text = "Uprav";
            this.btnUprav.UseVisualStyleBackColor = true;
            this.btnUprav.Click += new System.EventHandler(this.btnUprav_Click);
            // 
            // btnOdeber
            // 
            this.btnOdeber.Location = new System.Drawing.Point(189, 158);
            this.btnOdeber.Name = "btnOdeber";
            this.btnOdeber.Size = new System.Drawing.Size(75, 23);
            this.btnOdeber.TabIndex = 1;
            this.btnOdeber.Text = "Odeber";
            this.btnOdeber.UseVisualStyleBackColor = true;
            this.btnOdeber.Click += new System.EventHandler(this.btnOdeber_Click);
            // 
            // lvTypVozidla
            // 
            this.lvTypVozidla.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3});
            this.lvTypVozidla.FullRowSelect = true;
            this.lvTypVozidla.Location = new System.Drawing.Point(10, 19);
            this.lvTypVozidla.Name = "lvTypVozidla";
            this.lvTypVozidla.Size = new System.Drawing.Size(347, 133);
            this.lvTypVozidla.TabIndex = 0;
            this.lvTypVozidla.UseCompatibleStateImageBehavior = false;
            this.lvTypVozidla.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Název";
            this.columnHeader1.Width = 196;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Kapacita vozidla";
            this.columnHeader3.Width = 100;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(120, 377);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(201, 377);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SpravaTypVozidelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SpravaTypVozidelForm";
            this.Text = "Správa typu vozidel";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPridejTypVozidla;
        private System.Windows.Forms.ComboBox cbTypKontejneru;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbKapacita;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvTypVozidla;
        private System.Windows.Forms.Button btnOdeber;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tbNazev;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnUprav;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbVysyp;
        private System.Windows.Forms.Button btnPridejKont;
        private System.Windows.Forms.ListBox lbKontejnery;
        private System.Windows.Forms.Button btnOdeberKontejner;
    }
}
