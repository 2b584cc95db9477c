using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DiplomovaPrace;

namespace formulare
{

    /// <summary>
    /// Tato třída zajištuje prvek grafického rozhraní pro vytváření a evidenci druhů kontejnerů na sběrných místech.
    /// V daném formuláři se evidují jednotlivé druhy kontejnerů a vytváří se nové druhy.
    /// </summary>
    public class TypKontejneruForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prvek umožňující přidat typ kontejneru do systému (do seznamu evidovaných kontejnerů).
        /// </summary>
        private System.Windows.Forms.Button btnPridejTypKontejneru;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Prvek umožňující zadat název kontejneru.
        /// </summary>
        private System.Windows.Forms.TextBox tbTypKontejneru;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Prvek umožňující zadat obsah kontejneru.
        /// </summary>
        private System.Windows.Forms.TextBox tbObsahKontejneru;

        /// <summary>
        /// Prvek umožňující zavřít formulář.
        /// </summary>
        private System.Windows.Forms.Button btnOKTypKontejneru;

        /// <summary>
        /// Prvek umožňující odebrat typ kontejneru ze systému (ze seznamu evidovaných kontejnerů).
        /// </summary>
        private System.Windows.Forms.Button btnObederTypKontejneru;

        /// <summary>
        /// Prvek umožňující vybrat daný typ kontejneru ze seznamu evidovaných kontejnerů.
        /// </summary>
        private System.Windows.Forms.ListView lvKontejnery;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader1;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader2;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// Prvek umožňující aktualizovat typ kontejneru.
        /// </summary>
        private System.Windows.Forms.Button btnUprav;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Prvek umožňující zadat průměrný čas obsluhy kontejneru.
        /// </summary>
        private System.Windows.Forms.TextBox tbCas;

        /// <summary>
        /// Název atributu pro daný prvek grafického rozhraní.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader3;

        /// <summary>
        /// Správa seznamu druhů kontejnerů.
        /// </summary>
        private DiplomovaPrace.SpravaTypKontejneru spravaKontejneru;

        /// <summary>
        /// Správa seznamu typů vozidel.
        /// </summary>
        private DiplomovaPrace.SpravaTypuVozidel spravaTypuVozidel;

        /// <summary>
        /// Interface zprostředkující informace o vozidlech.
        /// </summary>
        private DiplomovaPrace.ISpravaVozidel vozidla;

        /// <summary>
        /// Interface zprostředkující informace o sběrných místech.
        /// </summary>
        private DiplomovaPrace.ISpravaSbernychMist sbernaMista;

        /// <summary>
        /// Metoda uvolnění prostředků a zdrojů spotřebovaných aplikací.
        /// </summary>
        /// <param name="disposing">True, pokud se mají uvolnit spravované prostředky, false v opačném případě.</param>
        protected override void Dispose( bool disposing )
        {
            // The components container is null unless the designer created it, so it is disposed
            // only when present.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Metoda inicializace kompomenty komunikační aplikace, která zajištuje nastavení všech jejich prvků grafického rozhraní.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPridejTypKontejneru = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTypKontejneru = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbObsahKontejneru = new System.Windows.Forms.TextBox();
            this.btnOKTypKontejneru = new System.Windows.Forms.Button();
            this.btnObederTypKontejneru = new System.Windows.Forms.Button();
            this.lvKontejnery = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCas = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUprav = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPridejTypKontejneru
            // 
            this.btnPridejTypKontejneru.Location = new System.Drawing.Point( 181, 101 );
            this.btnPridejTypKontejneru.Name = "btnPridejTypKontejneru";
            this.btnPridejTypKontejneru.Size = new System.Drawing.Size( 75, 23 );
            this.btnPridejTypKontejneru.TabIndex = 2;
            this.btnPridejTypKontejneru.Text = "Přidej";
            this.btnPridejTypKontejneru.UseVisualStyleBackColor = true;
            this.btnPridejTypKontejneru.Click += new System.EventHandler( this.btnPridejTypKontejneru_Click );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 6, 26 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 114, 13 );
            this.label1.TabIndex = 1;
            this.label1.Text = "Název typu kontejneru";
            // 
            // tbTypKontejneru
            // 
            this.tbTypKontejneru.Location = new System.Drawing.Point( 156, 23 );
            this.tbTypKontejneru.Name = "tbTypKontejneru";
            this.tbTypKontejneru.Size = new System.Drawing.Size( 100, 20 );
            this.tbTypKontejneru.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 6, 52 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 102, 13 );
            this.label2.TabIndex = 3;
            this.label2.Text = "Obsah kontejneru (l)";
            // 
            // tbObsahKontejneru
            // 
            this.tbObsahKontejneru.Location = new System.Drawing.Point( 156, 49 );
            this.tbObsahKontejneru.Name = "tbObsahKontejneru";
            this.tbObsahKontejneru.Size = new System.Drawing.Size( 100, 20 );
            this.tbObsahKontejneru.TabIndex = 1;
            // 
            // btnOKTypKontejneru
            // 
            this.btnOKTypKontejneru.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOKTypKontejneru.Location = new System.Drawing.Point( 113, 336 );
            this.btnOKTypKontejneru.Name = "btnOKTypKontejneru";
            this.btnOKTypKontejneru.Size = new System.Drawing.Size( 75, 23 );
            this.btnOKTypKontejneru.TabIndex = 1;
            this.btnOKTypKontejneru.Text = "OK";
            this.btnOKTypKontejneru.UseVisualStyleBackColor = true;
            this.btnOKTypKontejneru.Click += new System.EventHandler( this.btnOKTypKontejneru_Click );
            // 
            // btnObederTypKontejneru
            // 
            this.btnObederTypKontejneru.Location = new System.Drawing.Point( 190, 151 );
            this.btnObederTypKontejneru.Name = "btnObederTypKontejneru";
            this.btnObederTypKontejneru.Size = new System.Drawing.Size( 75, 23 );
            this.btnObederTypKontejneru.TabIndex = 7;
            this.btnObederTypKontejneru.Text = "Odeber";
            this.btnObederTypKontejneru.UseVisualStyleBackColor = true;
            this.btnObederTypKontejneru.Click += new System.EventHandler( this.btnObederTypKontejneru_Click );
            // 
            // lvKontejnery
            // 
            this.lvKontejnery.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3} );
            this.lvKontejnery.FullRowSelect = true;
            this.lvKontejnery.Location = new System.Drawing.Point( 9, 19 );
            this.lvKontejnery.Name = "lvKontejnery";
            this.lvKontejnery.Size = new System.Drawing.Size( 256, 126 );
            this.lvKontejnery.TabIndex = 0;
            this.lvKontejnery.UseCompatibleStateImageBehavior = false;
            this.lvKontejnery.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Typ odpadu";
            this.columnHeader1.Width = 88;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Obsah";
            this.columnHeader2.Width = 74;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Čas obsluhy";
            this.columnHeader3.Width = 85;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.label3 );
            this.groupBox1.Controls.Add( this.tbCas );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.btnPridejTypKontejneru );
            this.groupBox1.Controls.Add( this.tbObsahKontejneru );
            this.groupBox1.Controls.Add( this.tbTypKontejneru );
            this.groupBox1.Location = new System.Drawing.Point( 12, 12 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 276, 132 );
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Přidání kontejneru";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 6, 78 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 110, 13 );
            this.label3.TabIndex = 5;
            this.label3.Text = "Průměrný čas obsluhy";
            // 
            // tbCas
            // 
            this.tbCas.Location = new System.Drawing.Point( 156, 75 );
            this.tbCas.Name = "tbCas";
            this.tbCas.Size = new System.Drawing.Size( 100, 20 );
            this.tbCas.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.btnUprav );
            this.groupBox2.Controls.Add( this.lvKontejnery );
            this.groupBox2.Controls.Add( this.btnObederTypKontejneru );
            this.groupBox2.Location = new System.Drawing.Point( 12, 150 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 276, 180 );
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Seznam kontejnerů";
            // 
            // btnUprav
            // 
            this.btnUprav.Location = new System.Drawing.Point(109, 151);
            this.btnUprav.Name = "btnUprav";
            this.btnUprav.Size = new System.Drawing.Size(75, 23);
            this.btnUprav.TabIndex = 11;
            this.btnUprav.Text = "Uprav";
            this.btnUprav.UseVisualStyleBackColor = true;
            this.btnUprav.Click += new System.EventHandler(this.btnUprav_Click);
            // 
            // TypKontejneruForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 300, 366 );
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.btnOKTypKontejneru );
            this.Name = "TypKontejneruForm";
            this.Text = "Správa typů kontejnerů";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        /// <summary>
        /// Proměnná značící jakou komponentu budeme zprovozňovat.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Proměnná určující zda se jedná o úpravu nebo nový typ kontejneru.
        /// </summary>
        private bool upravy = false;
        /// <summary>
        /// Proměnná určující upravovaný kontejner.
        /// </summary>
        private TypKontejneru upravKontejner = null;

        /// <summary>
        /// Konstruktor formuláře pro správu typů kontejnerů.
        /// </summary>
        /// <param name="spravaKontejneru">Správa seznamu druhů kontejnerů.</param>
        /// <param name="spravaTypuVozidel">Správa seznamu typů vozidel.</param>
        /// <param name="vozy">Interface zprostředkující informace o vozidlech.</param>
        /// <param name="spravaSbernychMist">Interface zprostředkující informace o sběrných místech.</param>
        public TypKontejneruForm( SpravaTypKontejneru spravaKontejneru, SpravaTypuVozidel spravaTypuVozidel, ISpravaVozidel vozy, ISpravaSbernychMist spravaSbernychMist )
            : base()
        {
            // The controls must exist before the list below is filled.
            InitializeComponent();

            //Nastaveni správy typů
            this.spravaKontejneru = spravaKontejneru;
            this.spravaTypuVozidel = spravaTypuVozidel;
            vozidla = vozy;
            sbernaMista = spravaSbernychMist;

            //Pridam kontejnery do seznamu
            ListViewItem lvi;
            // The list is filled from the manager in its own order. The service time is shown
            // unrounded here.
            for ( int i = 0; i < spravaKontejneru.Pocet; i++ )
            {
                lvi = new ListViewItem( spravaKontejneru.SeznamTypuKontejneru[ i ].Nazev );
                lvi.SubItems.Add( spravaKontejneru.SeznamTypuKontejneru[ i ].Obsah.ToString() );
                lvi.SubItems.Add( spravaKontejneru.SeznamTypuKontejneru[ i ].DobaObsluhy.ToString() );
                lvKontejnery.Items.Add( lvi );
            }
        }

        /// <summary>
        /// Metoda události přidání typu kontejneru, obsahuje veškeré informace nutné k vytvoření nového kontejneru.
        /// </summary>
        /// <param name="sender">Objekt sender.</param>
        /// <param name="e">Objekt e.</param>
        private void btnPridejTypKontejneru_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Only the name and volume are checked for being empty. An empty time field is
                // rejected by the parse below instead.
                if ( tbTypKontejneru.Text == "" || tbObsahKontejneru.Text == "" )
                {
                    throw new ApplicationException( "Položky musí být vyplněné." );
                }

                double obsah;
                // TryParse uses the current culture, so the decimal separator must match the
                // system settings. The same holds for the time field. An empty time field also
                // fails here and shows the same message.
                if ( !double.TryParse( tbObsahKontejneru.Text, out obsah ) )
                {
                    throw new System.InvalidCastException( "Zadané číslo není typu double." );
                }

                double cas;
                if ( !double.TryParse( tbCas.Text, out cas ) )
                {
                    throw new System.InvalidCastException( "Zadané číslo není typu double." );
                }

                bool prirazen = false;
                // An edited type keeps the Prirazen flag of the type it replaces. A newly added
                // type always starts with false.
                if ( upravy && upravKontejner != null && upravKontejner.Prirazen ) { prirazen = true; }

                TypKontejneru typ = new TypKontejneru( tbTypKontejneru.Text, obsah, cas, prirazen );
                bool vysledek;

                if ( !upravy ) vysledek = spravaKontejneru.PridejKontejner( typ );
                else vysledek = spravaKontejneru.UpravKontejner( upravKontejner, typ ); //upravit kontejner

                // A refused add or edit is carried over nowhere; a refused edit keeps the form in
                // edit mode.
                if ( !vysledek )
                {
                    throw new ApplicationException(
                        "Kontejner s těmito údaji již v seznamu kontejnerů existuje." );
                }

                if ( upravy )
                {
                    //upravit vozidla
                    // The change is carried over in this order: vehicle types, then individual
                    // vehicles, then collection points. This keeps every record that holds the old
                    // type in step with the new one.
                    spravaTypuVozidel.ZmenTypKontejneru( upravKontejner, typ );

                    List<TypVozidla> typyVozidel = spravaTypuVozidel.DejTypyVozidel( upravKontejner );

                    for ( int i = 0; i < typyVozidel.Count; i++ )
                    {
                        for ( int j = 0; j < vozidla.DejVozidla( typyVozidel[ i ] ).Count; j++ )
                        {
                            for ( int k = 0; k < vozidla.DejVozidla( typyVozidel[ i ] )[ j ].TypVozu.TypKont.Count;
                                k++ )
                            {
                                // Each vehicle whose type list contains an entry equal to the old
                                // type has that entry replaced. The vehicle is then saved back
                                // through UpravVozidlo.
                                if ( vozidla.DejVozidla( typyVozidel[ i ] )[ j ].TypVozu.TypKont[ k ].Equals(
                                    upravKontejner ) )
                                {
                                    vozidla.DejVozidla( typyVozidel[ i ] )[ j ].TypVozu.TypKont[ k ] = typ;
                                    vozidla.UpravVozidlo( vozidla.DejVozidla( typyVozidel[ i ] )[ j ] );
                                }
                            }
                        }
                    }
                    //Upravit Sběrná mista
                    sbernaMista.UpravKontejnery( upravKontejner, typ );

                    // Edit mode ends only when this point is reached. If validation fails earlier,
                    // the form stays in edit mode, so the next click still edits the same
                    // container type.
                    upravy = false;
                }
                ListViewItem lvi = new ListViewItem( typ.Nazev );
                lvi.SubItems.Add( typ.Obsah.ToString() );
                // Only this row shows the service time rounded to three decimals, for example
                // 1.23456 becomes 1.235. The constructor fills the list without rounding.
                lvi.SubItems.Add( Math.Round( typ.DobaObsluhy, 3 ).ToString() );
                lvKontejnery.Items.Add( lvi );

                this.tbTypKontejneru.Text = "";
                this.tbObsahKontejneru.Text = "";
                this.tbCas.Text = "";
            }
            catch ( Exception ex )
            {
                // Validation errors, a duplicate type, and any failure raised by the managers are
                // all shown to the user in the same message box.
                MessageBox.Show( ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
        }

        /// <summary>
        /// Metoda události potvrzení formuláře.
        /// </summary>
        /// <param name="sender">Objekt sender.</param>
        /// <param name="e">Objekt e.</param>
        private void btnOKTypKontejneru_Click( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Metoda události odebrání kontejneru ze seznamu.
        /// </summary>
        /// <param name="sender">Objekt sender.</param>
        /// <param name="e">Objekt e.</param>
        private void btnObederTypKontejneru_Click( object sender, System.EventArgs e )
        {
            if ( MessageBox.Show(
                "Odebráním typu kontejneru se smažou všechny typy vozidel a vozidla obsahující daný typ a zároveň se smaže daný typ kontejneru ze všech sběrných míst, která daný typ obsahují. Pokračovat?",
                "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.Yes )
            {
                try
                {
                    // If nothing is selected, this throws ArgumentOutOfRangeException. The catch
                    // below then asks the user to pick a row, and nothing is removed.
                    int radek = lvKontejnery.SelectedIndices[ 0 ];

                    string nazevKontejneru = lvKontejnery.Items[ radek ].SubItems[ 0 ].Text;
                    // Cell text was written with ToString in the current culture, so parsing it
                    // back with the same culture gives the same number.
                    double obsahKontejneru = double.Parse( lvKontejnery.Items[ radek ].SubItems[ 1 ].Text );
                    double casObsluhy = double.Parse( lvKontejnery.Items[ radek ].SubItems[ 2 ].Text );
                    // The type is rebuilt from the row values, so the managers find it by
                    // equality, not by reference. The Prirazen value of false here only serves
                    // that lookup.
                    TypKontejneru kont = new TypKontejneru( nazevKontejneru, obsahKontejneru, casObsluhy,
                        false );
                    spravaKontejneru.OdeberKontejner( kont );

                    // Removing the vehicle types returns the types that were removed. Their
                    // vehicles are then checked for the removed container type.
                    List<TypVozidla> odebraneTypy = spravaTypuVozidel.OdeberTypVozidla( kont );
                    List<IVozidlo> smazanaVozidla = new List<IVozidlo>();

                    // Vehicles to delete are first collected and only removed afterwards. This way
                    // the lists returned by DejVozidla are not changed while they are being
                    // walked.
                    for ( int i = 0; i < odebraneTypy.Count; i++ )
                    {
                        // The count is read once before the loop.
                        int pocetVozidel = vozidla.DejVozidla( odebraneTypy[ i ] ).Count;
                        for ( int k = 0; k < pocetVozidel; k++ )
                        {
                            if ( vozidla.DejVozidla( odebraneTypy[ i ] )[ k ].TypVozu.TypKont.Contains( kont ) )
                                smazanaVozidla.Add( vozidla.DejVozidla( odebraneTypy[ i ] )[ k ] );
                        }
                    }
                    //Smazání vozidel
                    for ( int i = 0; i < smazanaVozidla.Count; i++ )
                    {
                        vozidla.OdeberVozidlo( smazanaVozidla[ i ] );
                    }

                    // The list row is removed only after the managers have dropped the type. If an
                    // earlier step throws, the row stays visible.
                    lvKontejnery.Items.RemoveAt( radek );
                    //Odebrání z míst
                    sbernaMista.UpravKontejnery( kont, null );
                }
                catch ( ArgumentOutOfRangeException )
                {
                    // Only a missing selection reaches this message; other failures show their own.
                    MessageBox.Show( "Vyberte typ kontejneru ze seznamu.", "Chyba!", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation );
                }
                catch ( Exception ex )
                {
                    MessageBox.Show( ex.Message, "Chyba!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }
            }
        }

        /// <summary>
        /// Metoda události úpravy kontejneru.
        /// </summary>
        /// <param name="sender">Objekt sender.</param>
        /// <param name="e">Objekt e.</param>
        private void btnUprav_Click( object sender, EventArgs e )
        {
            try
            {
                // With no row selected, SelectedIndices[0] throws. The empty catch then leaves the
                // form unchanged, and edit mode is not switched on.
                int radek = lvKontejnery.SelectedIndices[ 0 ];

                string nazevKontejneru = lvKontejnery.Items[ radek ].SubItems[ 0 ].Text;
                double obsahKontejneru = double.Parse( lvKontejnery.Items[ radek ].SubItems[ 1 ].Text );
                double casObsluhy = double.Parse( lvKontejnery.Items[ radek ].SubItems[ 2 ].Text );

                // The list row holds only text, so the stored type is found again by rebuilding an
                // equal TypKontejneru from the parsed cells. The Prirazen value of false is only a
                // placeholder for the comparison. Find returns null when nothing matches, and the
                // add handler then does not carry the Prirazen flag over.
                upravKontejner = spravaKontejneru.SeznamTypuKontejneru.Find( typ =>
                    typ.Equals( new TypKontejneru( nazevKontejneru, obsahKontejneru, casObsluhy, false ) ) );

                // This flag makes the next click on Přidej save an edit of upravKontejner instead
                // of adding a new type.
                upravy = true;
                tbTypKontejneru.Text = nazevKontejneru;
                tbObsahKontejneru.Text = obsahKontejneru.ToString();
                tbCas.Text = casObsluhy.ToString();
                // The row is taken out of the list here because saving the edit adds a fresh row
                // for the changed type at the end of the list.
                lvKontejnery.Items.RemoveAt( radek );
            }
            catch
            {
            }
        }
    }
}
