namespace formulare
{
    partial class HlavniOkno
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HlavniOkno));
            GlacialComponents.Controls.GLColumn glColumn1 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn2 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn3 = new GlacialComponents.Controls.GLColumn();
            GlacialComponents.Controls.GLColumn glColumn4 = new GlacialComponents.Controls.GLColumn();
            this.pbMap = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.souborToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uložSběrnáMístaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.načtiSběrnáMístaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.správaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.správaMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIzrusitPopisky = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIzobrazitPopisky = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSpravaTypuKontejneru = new System.Windows.Forms.ToolStripMenuItem();
            this.přidejTypKontejneruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.správaTypůVozidelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.přidejVozidloToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plányToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plányToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPriblizit = new System.Windows.Forms.ToolStripButton();
            this.btnOddalit = new System.Windows.Forms.ToolStripButton();
            this.btnPosun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPridej = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btnUprav = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tbslPopisekSouradnice = new System.Windows.Forms.ToolStripStatusLabel();
            this.tSSLsouradnice = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerSledovaniVozidel = new System.Windows.Forms.Timer(this.components);
            this.cbPopisky = new System.Windows.Forms.CheckBox();
            this.tabSledovaniVozidel = new System.Windows.Forms.TabPage();
            this.gbVozyNastaveni = new System.Windows.Forms.GroupBox();
            this.lbInterval = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.btStartSledovani = new System.Windows.Forms.Button();
            this.Vozy = new System.Windows.Forms.GroupBox();
            this.glVozy = new GlacialComponents.Controls.GlacialList();
            this.tabPlanovacTras = new System.Windows.Forms.TabPage();
            this.cbMesic = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lPocet = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lvInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.dtpDatum = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btSpocitej = new System.Windows.Forms.Button();
            this.lvTrasy = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.cbTypVozidla = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TabNastaveni = new System.Windows.Forms.TabControl();
            this.bwForm = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pbMap)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabSledovaniVozidel.SuspendLayout();
            this.gbVozyNastaveni.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.Vozy.SuspendLayout();
            this.tabPlanovacTras.SuspendLayout();
            this.TabNastaveni.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMap
            // 
            this.pbMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMap.InitialImage = ((System.Drawing.Image)(resources.GetObject("pbMap.InitialImage")));
            this.pbMap.Location = new System.Drawing.Point(0, 49);
            this.pbMap.Name = "pbMap";
            this.pbMap.Size = new System.Drawing.Size(524, 694);
            this.pbMap.TabIndex = 0;
            this.pbMap.TabStop = false;
            this.pbMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseMove);
            this.pbMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseDown);
            this.pbMap.Paint += new System.Windows.Forms.PaintEventHandler(this.pbMap_Paint);
            this.pbMap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbMap_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.souborToolStripMenuItem,
            this.správaToolStripMenuItem,
            this.btnSpravaTypuKontejneru,
            this.plányToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(850, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // souborToolStripMenuItem
            // 
            this.souborToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uložSběrnáMístaToolStripMenuItem,
            this.načtiSběrnáMístaToolStripMenuItem,
            this.oProgramuToolStripMenuItem,
            this.konecToolStripMenuItem});
            this.souborToolStripMenuItem.Name = "souborToolStripMenuItem";
            this.souborToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.souborToolStripMenuItem.Text = "Soubor";
            // 
            // uložSběrnáMístaToolStripMenuItem
            // 
            this.uložSběrnáMístaToolStripMenuItem.Name = "uložSběrnáMístaToolStripMenuItem";
            this.uložSběrnáMístaToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.uložSběrnáMístaToolStripMenuItem.Text = "Ulož sběrná místa";
            this.uložSběrnáMístaToolStripMenuItem.Click += new System.EventHandler(this.uložSběrnáMístaToolStripMenuItem_Click);
            // 
            // načtiSběrnáMístaToolStripMenuItem
            // 
            this.načtiSběrnáMístaToolStripMenuItem.Name = "načtiSběrnáMístaToolStripMenuItem";
            this.načtiSběrnáMístaToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.načtiSběrnáMístaToolStripMenuItem.Text = "Načti sběrná místa";
            this.načtiSběrnáMístaToolStripMenuItem.Click += new System.EventHandler(this.načtiSběrnáMístaToolStripMenuItem_Click);
            // 
            // oProgramuToolStripMenuItem
            // 
            this.oProgramuToolStripMenuItem.Name = "oProgramuToolStripMenuItem";
            this.oProgramuToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.oProgramuToolStripMenuItem.Text = "O programu";
            this.oProgramuToolStripMenuItem.Click += new System.EventHandler(this.oProgramuToolStripMenuItem_Click);
            // 
            // konecToolStripMenuItem
            // 
            this.konecToolStripMenuItem.Name = "konecToolStripMenuItem";
            this.konecToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.konecToolStripMenuItem.Text = "Konec";
            this.konecToolStripMenuItem.Click += new System.EventHandler(this.konecToolStripMenuItem_Click);
            // 
            // správaToolStripMenuItem
            // 
            this.správaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.správaMapToolStripMenuItem,
            this.TSMIzrusitPopisky,
            this.TSMIzobrazitPopisky});
            this.správaToolStripMenuItem.Name = "správaToolStripMenuItem";
            this.správaToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.správaToolStripMenuItem.Text = "&Nastavení";
            // 
            // správaMapToolStripMenuItem
            // 
            this.správaMapToolStripMenuItem.Name = "správaMapToolStripMenuItem";
            this.správaMapToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.správaMapToolStripMenuItem.Text = "Správa map";
            this.správaMapToolStripMenuItem.Click += new System.EventHandler(this.správaMapToolStripMenuItem_Click);
            // 
            // TSMIzrusitPopisky
            // 
            this.TSMIzrusitPopisky.Name = "TSMIzrusitPopisky";
            this.TSMIzrusitPopisky.Size = new System.Drawing.Size(163, 22);
            this.TSMIzrusitPopisky.Text = "Zrušit popisky";
            this.TSMIzrusitPopisky.Click += new System.EventHandler(this.TSMIzrusitPopisky_Click);
            // 
            // TSMIzobrazitPopisky
            // 
            this.TSMIzobrazitPopisky.Name = "TSMIzobrazitPopisky";
            this.TSMIzobrazitPopisky.Size = new System.Drawing.Size(163, 22);
            this.TSMIzobrazitPopisky.Text = "Zobrazit popisky";
            this.TSMIzobrazitPopisky.Click += new System.EventHandler(this.TSMIzobrazitPopisky_Click);
            // 
            // btnSpravaTypuKontejneru
            // 
            this.btnSpravaTypuKontejneru.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.přidejTypKontejneruToolStripMenuItem,
            this.správaTypůVozidelToolStripMenuItem,
            this.přidejVozidloToolStripMenuItem});
            this.btnSpravaTypuKontejneru.Name = "btnSpravaTypuKontejneru";
            this.btnSpravaTypuKontejneru.Size = new System.Drawing.Size(53, 20);
            this.btnSpravaTypuKontejneru.Text = "Správa";
            // 
            // přidejTypKontejneruToolStripMenuItem
            // 
            this.přidejTypKontejneruToolStripMenuItem.Name = "přidejTypKontejneruToolStripMenuItem";
            this.přidejTypKontejneruToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.přidejTypKontejneruToolStripMenuItem.Text = "Správa typů kontejnerů";
            this.přidejTypKontejneruToolStripMenuItem.Click += new System.EventHandler(this.přidejTypKontejneruToolStripMenuItem_Click);
            // 
            // správaTypůVozidelToolStripMenuItem
            // 
            this.správaTypůVozidelToolStripMenuItem.Name = "správaTypůVozidelToolStripMenuItem";
            this.správaTypůVozidelToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.správaTypůVozidelToolStripMenuItem.Text = "Správa typů vozidel";
            this.správaTypůVozidelToolStripMenuItem.Click += new System.EventHandler(this.správaTypůVozidelToolStripMenuItem_Click);
            // 
            // přidejVozidloToolStripMenuItem
            // 
            this.přidejVozidloToolStripMenuItem.Name = "přidejVozidloToolStripMenuItem";
            this.přidejVozidloToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.přidejVozidloToolStripMenuItem.Text = "Správa vozidel";
            this.přidejVozidloToolStripMenuItem.Click += new System.EventHandler(this.přidejVozidloToolStripMenuItem_Click);
            // 
            // plányToolStripMenuItem
            // 
            this.plányToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plányToolStripMenuItem1});
            this.plányToolStripMenuItem.Name = "plányToolStripMenuItem";
            this.plányToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.plányToolStripMenuItem.Text = "Plány";
            // 
            // plányToolStripMenuItem1
            // 
            this.plányToolStripMenuItem1.Name = "plányToolStripMenuItem1";
            this.plányToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.plányToolStripMenuItem1.Text = "Plány";
            this.plányToolStripMenuItem1.Click += new System.EventHandler(this.plányToolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPriblizit,
            this.btnOddalit,
            this.btnPosun,
            this.toolStripSeparator1,
            this.btnPridej,
            this.toolStripButton1,
            this.btnUprav,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(850, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnPriblizit
            // 
            this.btnPriblizit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPriblizit.Image = ((System.Drawing.Image)(resources.GetObject("btnPriblizit.Image")));
            this.btnPriblizit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPriblizit.Name = "btnPriblizit";
            this.btnPriblizit.Size = new System.Drawing.Size(23, 22);
            this.btnPriblizit.Text = "Zoom in";
            this.btnPriblizit.Click += new System.EventHandler(this.btnPriblizit_Click);
            // 
            // btnOddalit
            // 
            this.btnOddalit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOddalit.Image = ((System.Drawing.Image)(resources.GetObject("btnOddalit.Image")));
            this.btnOddalit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOddalit.Name = "btnOddalit";
            this.btnOddalit.Size = new System.Drawing.Size(23, 22);
            this.btnOddalit.Text = "Zoom out";
            this.btnOddalit.Click += new System.EventHandler(this.btnOddalit_Click);
            // 
            // btnPosun
            // 
            this.btnPosun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPosun.Image = ((System.Drawing.Image)(resources.GetObject("btnPosun.Image")));
            this.btnPosun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPosun.Name = "btnPosun";
            this.btnPosun.Size = new System.Drawing.Size(23, 22);
            this.btnPosun.Text = "posun";
            this.btnPosun.Click += new System.EventHandler(this.btnPosun_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPridej
            // 
            this.btnPridej.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPridej.Image = ((System.Drawing.Image)(resources.GetObject("btnPridej.Image")));
            this.btnPridej.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPridej.Name = "btnPridej";
            this.btnPridej.Size = new System.Drawing.Size(23, 22);
            this.btnPridej.Tag = "Přidej vrchol";
            this.btnPridej.Text = "Přidej vrchol";
            this.btnPridej.Click += new System.EventHandler(this.btnPridej_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Odeber vrchol";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btnUprav
            // 
            this.btnUprav.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUprav.Image = ((System.Drawing.Image)(resources.GetObject("btnUprav.Image")));
            this.btnUprav.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUprav.Name = "btnUprav";
            this.btnUprav.Size = new System.Drawing.Size(23, 22);
            this.btnUprav.Text = "Uprav vrchol";
            this.btnUprav.Click += new System.EventHandler(this.btnUprav_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbslPopisekSouradnice,
            this.tSSLsouradnice});
            this.statusStrip1.Location = new System.Drawing.Point(0, 722);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(850, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tbslPopisekSouradnice
            // 
            this.tbslPopisekSouradnice.Name = "tbslPopisekSouradnice";
            this.tbslPopisekSouradnice.Size = new System.Drawing.Size(67, 17);
            this.tbslPopisekSouradnice.Text = "Souradnice: ";
            // 
            // tSSLsouradnice
            // 
            this.tSSLsouradnice.Name = "tSSLsouradnice";
            this.tSSLsouradnice.Size = new System.Drawing.Size(0, 17);
            // 
            // timerSledovaniVozidel
            // 
            this.timerSledovaniVozidel.Interval = 3000;
            this.timerSledovaniVozidel.Tick += new System.EventHandler(this.timerSledovaniVozidel_Tick);
            // 
            // cbPopisky
            // 
            this.cbPopisky.AutoSize = true;
            this.cbPopisky.Checked = true;
            this.cbPopisky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPopisky.Location = new System.Drawing.Point(152, 27);
            this.cbPopisky.Name = "cbPopisky";
            this.cbPopisky.Size = new System.Drawing.Size(62, 17);
            this.cbPopisky.TabIndex = 12;
            this.cbPopisky.Text = "popisky";
            this.cbPopisky.UseVisualStyleBackColor = true;
            this.cbPopisky.CheckedChanged += new System.EventHandler(this.cbPopisky_CheckedChanged);
            // 
            // tabSledovaniVozidel
            // 
            this.tabSledovaniVozidel.Controls.Add(this.gbVozyNastaveni);
            this.tabSledovaniVozidel.Controls.Add(this.Vozy);
            this.tabSledovaniVozidel.Location = new System.Drawing.Point(4, 22);
            this.tabSledovaniVozidel.Name = "tabSledovaniVozidel";
            this.tabSledovaniVozidel.Padding = new System.Windows.Forms.Padding(3);
            this.tabSledovaniVozidel.Size = new System.Drawing.Size(312, 647);
            this.tabSledovaniVozidel.TabIndex = 1;
            this.tabSledovaniVozidel.Text = "Sledovani vozidel";
            this.tabSledovaniVozidel.UseVisualStyleBackColor = true;
            // 
            // gbVozyNastaveni
            // 
            this.gbVozyNastaveni.Controls.Add(this.lbInterval);
            this.gbVozyNastaveni.Controls.Add(this.numericUpDown1);
            this.gbVozyNastaveni.Controls.Add(this.btStartSledovani);
            this.gbVozyNastaveni.Location = new System.Drawing.Point(8, 6);
            this.gbVozyNastaveni.Name = "gbVozyNastaveni";
            this.gbVozyNastaveni.Size = new System.Drawing.Size(261, 103);
            this.gbVozyNastaveni.TabIndex = 3;
            this.gbVozyNastaveni.TabStop = false;
            this.gbVozyNastaveni.Text = "Nastavení";
            // 
            // lbInterval
            // 
            this.lbInterval.AutoSize = true;
            this.lbInterval.Location = new System.Drawing.Point(2, 21);
            this.lbInterval.Name = "lbInterval";
            this.lbInterval.Size = new System.Drawing.Size(111, 13);
            this.lbInterval.TabIndex = 3;
            this.lbInterval.Text = "Interval pro zobrazeni:";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(119, 19);
            this.numericUpDown1.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(35, 20);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // btStartSledovani
            // 
            this.btStartSledovani.Location = new System.Drawing.Point(159, 61);
            this.btStartSledovani.Name = "btStartSledovani";
            this.btStartSledovani.Size = new System.Drawing.Size(93, 36);
            this.btStartSledovani.TabIndex = 0;
            this.btStartSledovani.Text = "Spustit sledování";
            this.btStartSledovani.UseVisualStyleBackColor = true;
            this.btStartSledovani.Click += new System.EventHandler(this.btStartSledovani_Click);
            // 
            // Vozy
            // 
            this.Vozy.Controls.Add(this.glVozy);
            this.Vozy.Location = new System.Drawing.Point(6, 115);
            this.Vozy.Name = "Vozy";
            this.Vozy.Size = new System.Drawing.Size(280, 526);
            this.Vozy.TabIndex = 1;
            this.Vozy.TabStop = false;
            this.Vozy.Text = "Vozy";
            // 
            // glVozy
            // 
            this.glVozy.AllowColumnResize = true;
            this.glVozy.AllowMultiselect = false;
            this.glVozy.AlternateBackground = System.Drawing.Color.DarkGreen;
            this.glVozy.AlternatingColors = false;
            this.glVozy.AutoHeight = true;
            this.glVozy.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.glVozy.BackgroundStretchToFit = true;
            glColumn1.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn1.CheckBoxes = false;
            glColumn1.ImageIndex = -1;
            glColumn1.Name = "cmNazev";
            glColumn1.NumericSort = false;
            glColumn1.Text = "  Název";
            glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn1.Width = 60;
            glColumn2.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn2.CheckBoxes = true;
            glColumn2.ImageIndex = -1;
            glColumn2.Name = "cmAktivni";
            glColumn2.NumericSort = false;
            glColumn2.Text = "Aktivni";
            glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            glColumn2.Width = 42;
            glColumn3.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn3.CheckBoxes = false;
            glColumn3.ImageIndex = -1;
            glColumn3.Name = "cmX";
            glColumn3.NumericSort = false;
            glColumn3.Text = "X";
            glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn3.Width = 70;
            glColumn4.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
            glColumn4.CheckBoxes = false;
            glColumn4.ImageIndex = -1;
            glColumn4.Name = "cmY";
            glColumn4.NumericSort = false;
            glColumn4.Text = "Y";
            glColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            glColumn4.Width = 70;
            this.glVozy.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
            glColumn1,
            glColumn2,
            glColumn3,
            glColumn4});
            this.glVozy.ControlStyle = GlacialComponents.Controls.GLControlStyles.XP;
            this.glVozy.FullRowSelect = true;
            this.glVozy.GridColor = System.Drawing.Color.LightGray;
            this.glVozy.GridLines = GlacialComponents.Controls.GLGridLines.gridHorizontal;
            this.glVozy.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
            this.glVozy.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
            this.glVozy.HeaderHeight = 22;
            this.glVozy.HeaderVisible = true;
            this.glVozy.HeaderWordWrap = false;
            this.glVozy.HotColumnTracking = false;
            this.glVozy.HotItemTracking = false;
            this.glVozy.HotTrackingColor = System.Drawing.Color.LightGray;
            this.glVozy.HoverEvents = false;
            this.glVozy.HoverTime = 1;
            this.glVozy.ImageList = null;
            this.glVozy.ItemHeight = 17;
            this.glVozy.ItemWordWrap = false;
            this.glVozy.Location = new System.Drawing.Point(6, 19);
            this.glVozy.Name = "glVozy";
            this.glVozy.Selectable = true;
            this.glVozy.SelectedTextColor = System.Drawing.Color.White;
            this.glVozy.SelectionColor = System.Drawing.Color.DarkBlue;
            this.glVozy.ShowBorder = true;
            this.glVozy.ShowFocusRect = false;
            this.glVozy.Size = new System.Drawing.Size(268, 501);
            this.glVozy.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
            this.glVozy.SuperFlatHeaderColor = System.Drawing.Color.White;
            this.glVozy.TabIndex = 12;
            this.glVozy.Text = "Seznam vozidel";
            // 
            // tabPlanovacTras
            // 
            this.tabPlanovacTras.Controls.Add(this.cbMesic);
            this.tabPlanovacTras.Controls.Add(this.button2);
            this.tabPlanovacTras.Controls.Add(this.button1);
            this.tabPlanovacTras.Controls.Add(this.lPocet);
            this.tabPlanovacTras.Controls.Add(this.label2);
            this.tabPlanovacTras.Controls.Add(this.lvInfo);
            this.tabPlanovacTras.Controls.Add(this.dtpDatum);
            this.tabPlanovacTras.Controls.Add(this.label1);
            this.tabPlanovacTras.Controls.Add(this.btSpocitej);
            this.tabPlanovacTras.Controls.Add(this.lvTrasy);
            this.tabPlanovacTras.Controls.Add(this.cbTypVozidla);
            this.tabPlanovacTras.Controls.Add(this.label5);
            this.tabPlanovacTras.Location = new System.Drawing.Point(4, 22);
            this.tabPlanovacTras.Name = "tabPlanovacTras";
            this.tabPlanovacTras.Padding = new System.Windows.Forms.Padding(3);
            this.tabPlanovacTras.Size = new System.Drawing.Size(312, 647);
            this.tabPlanovacTras.TabIndex = 0;
            this.tabPlanovacTras.Text = "Planovac tras";
            this.tabPlanovacTras.UseVisualStyleBackColor = true;
            // 
            // cbMesic
            // 
            this.cbMesic.FormattingEnabled = true;
            this.cbMesic.Items.AddRange(new object[] {
            "Leden",
            "Únor",
            "Březen",
            "Duben",
            "Květen",
            "Červen",
            "Červenec",
            "Srpen",
            "Září",
            "Říjen",
            "Listopad",
            "Prosinec"});
            this.cbMesic.Location = new System.Drawing.Point(77, 66);
            this.cbMesic.Name = "cbMesic";
            this.cbMesic.Size = new System.Drawing.Size(126, 21);
            this.cbMesic.TabIndex = 21;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(209, 64);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 20;
            this.button2.Text = "Statistiky";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(209, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 19;
            this.button1.Text = "Ulož trasy";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lPocet
            // 
            this.lPocet.AutoSize = true;
            this.lPocet.Location = new System.Drawing.Point(114, 101);
            this.lPocet.Name = "lPocet";
            this.lPocet.Size = new System.Drawing.Size(0, 13);
            this.lPocet.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "počet tras:";
            // 
            // lvInfo
            // 
            this.lvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader6});
            this.lvInfo.Location = new System.Drawing.Point(8, 117);
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.Size = new System.Drawing.Size(298, 154);
            this.lvInfo.TabIndex = 15;
            this.lvInfo.UseCompatibleStateImageBehavior = false;
            this.lvInfo.View = System.Windows.Forms.View.Details;
            this.lvInfo.SelectedIndexChanged += new System.EventHandler(this.lvInfo_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Vozidlo";
            this.columnHeader1.Width = 94;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Počet km";
            this.columnHeader2.Width = 69;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Čas";
            this.columnHeader5.Width = 42;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Počet sběrných míst";
            this.columnHeader6.Width = 81;
            // 
            // dtpDatum
            // 
            this.dtpDatum.Location = new System.Drawing.Point(12, 6);
            this.dtpDatum.Name = "dtpDatum";
            this.dtpDatum.Size = new System.Drawing.Size(191, 20);
            this.dtpDatum.TabIndex = 14;
            this.dtpDatum.ValueChanged += new System.EventHandler(this.dtpDatum_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Trasy \r\n";
            // 
            // btSpocitej
            // 
            this.btSpocitej.BackColor = System.Drawing.Color.Transparent;
            this.btSpocitej.Location = new System.Drawing.Point(209, 6);
            this.btSpocitej.Name = "btSpocitej";
            this.btSpocitej.Size = new System.Drawing.Size(75, 23);
            this.btSpocitej.TabIndex = 1;
            this.btSpocitej.Text = "Spčítej trasy";
            this.btSpocitej.UseVisualStyleBackColor = false;
            this.btSpocitej.Click += new System.EventHandler(this.btSpocitej_Click);
            // 
            // lvTrasy
            // 
            this.lvTrasy.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lvTrasy.FullRowSelect = true;
            this.lvTrasy.Location = new System.Drawing.Point(8, 277);
            this.lvTrasy.Name = "lvTrasy";
            this.lvTrasy.Size = new System.Drawing.Size(298, 364);
            this.lvTrasy.TabIndex = 5;
            this.lvTrasy.UseCompatibleStateImageBehavior = false;
            this.lvTrasy.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Vozidlo";
            this.columnHeader3.Width = 113;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Trasa";
            this.columnHeader4.Width = 172;
            // 
            // cbTypVozidla
            // 
            this.cbTypVozidla.FormattingEnabled = true;
            this.cbTypVozidla.Items.AddRange(new object[] {
            "Zobraz všechny trasy"});
            this.cbTypVozidla.Location = new System.Drawing.Point(77, 32);
            this.cbTypVozidla.Name = "cbTypVozidla";
            this.cbTypVozidla.Size = new System.Drawing.Size(126, 21);
            this.cbTypVozidla.TabIndex = 11;
            this.cbTypVozidla.SelectedIndexChanged += new System.EventHandler(this.cbTypVozidla_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Typ vozidla";
            // 
            // TabNastaveni
            // 
            this.TabNastaveni.Controls.Add(this.tabPlanovacTras);
            this.TabNastaveni.Controls.Add(this.tabSledovaniVozidel);
            this.TabNastaveni.Dock = System.Windows.Forms.DockStyle.Right;
            this.TabNastaveni.Location = new System.Drawing.Point(530, 49);
            this.TabNastaveni.Name = "TabNastaveni";
            this.TabNastaveni.SelectedIndex = 0;
            this.TabNastaveni.Size = new System.Drawing.Size(320, 673);
            this.TabNastaveni.TabIndex = 11;
            this.TabNastaveni.Click += new System.EventHandler(this.TabNastaveni_SelectedIndexChanged);
            this.TabNastaveni.SelectedIndexChanged += new System.EventHandler(this.TabNastaveni_SelectedIndexChanged);
            // 
            // bwForm
            // 
            this.bwForm.WorkerSupportsCancellation = true;
            this.bwForm.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwForm_DoWork);
            this.bwForm.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwForm_RunWorkerCompleted);
            // 
            // HlavniOkno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 744);
            this.Controls.Add(this.TabNastaveni);
            this.Controls.Add(this.cbPopisky);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pbMap);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "HlavniOkno";
            this.Text = "Dopravni aplikace";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HlavniOkno_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HlavniOkno_FormClosing);
            this.Resize += new System.EventHandler(this.HlavniOkno_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbMap)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabSledovaniVozidel.ResumeLayout(false);
            this.gbVozyNastaveni.ResumeLayout(false);
            this.gbVozyNastaveni.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.Vozy.ResumeLayout(false);
            this.tabPlanovacTras.ResumeLayout(false);
            this.tabPlanovacTras.PerformLayout();
            this.TabNastaveni.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbMap;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem souborToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem správaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem správaMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnSpravaTypuKontejneru;
        private System.Windows.Forms.ToolStripMenuItem přidejTypKontejneruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem přidejVozidloToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem správaTypůVozidelToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnPriblizit;
        private System.Windows.Forms.ToolStripButton btnOddalit;
        private System.Windows.Forms.ToolStripButton btnPridej;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton btnUprav;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnPosun;
        private System.Windows.Forms.ToolStripMenuItem plányToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plányToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem konecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uložSběrnáMístaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem načtiSběrnáMístaToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tbslPopisekSouradnice;
        private System.Windows.Forms.ToolStripStatusLabel tSSLsouradnice;
        private System.Windows.Forms.Timer timerSledovaniVozidel;
        private System.Windows.Forms.ToolStripMenuItem TSMIzrusitPopisky;
        private System.Windows.Forms.ToolStripMenuItem TSMIzobrazitPopisky;
        private System.Windows.Forms.CheckBox cbPopisky;
        private System.Windows.Forms.TabPage tabSledovaniVozidel;
        private System.Windows.Forms.GroupBox gbVozyNastaveni;
        private System.Windows.Forms.Label lbInterval;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button btStartSledovani;
        private System.Windows.Forms.GroupBox Vozy;
        private GlacialComponents.Controls.GlacialList glVozy;
        private System.Windows.Forms.TabPage tabPlanovacTras;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lPocet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView lvInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.DateTimePicker dtpDatum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btSpocitej;
        private System.Windows.Forms.ListView lvTrasy;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ComboBox cbTypVozidla;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabControl TabNastaveni;
        private System.Windows.Forms.ComboBox cbMesic;
        private System.ComponentModel.BackgroundWorker bwForm;
        private System.Windows.Forms.ToolStripMenuItem oProgramuToolStripMenuItem;
    }
}
