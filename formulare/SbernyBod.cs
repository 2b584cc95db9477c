/*
 * Works as an edit form whose result is built only in btnOK_Click. The constructor fills the
 * frequency and container-type lists, loads an existing point through NactiMisto and locks what
 * must not change. The add and remove handlers keep the lists typyKontejneru and frekvence in step
 * with the rows of lvKontejnery. OK validates all input, then either builds a new SberneMisto or
 * rewrites the owner and containers of the edited point, and sets DialogResult. Input errors are
 * thrown as ApplicationException and caught in the same handler, which shows them and leaves the
 * dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DiplomovaPrace;

namespace formulare
{
    /// <summary>
    /// Dialog for one collection point: its owner (a person or a company, with an address) and its
    /// containers (a container type and a pickup frequency, at most one container per type).
    /// Index -1 makes a new point, read after OK from Nazev and SberneMisto. Any other index edits
    /// that point of the list in place and keeps its name, because the point's map layer is named
    /// after it. The first point is the depot: routes start and end there and the computation
    /// never collects from it, so the depot gets no containers.
    /// </summary>
    public class SbernyBod : Form
    {
        // kody frekvence vyberu podle tridy Kontejner: index v seznamu + 1
        private static readonly string[] nazvyFrekvenci = { "denně", "obden", "1x týdně", "1x 14 dní", "měsíčně" };

        // znaky, ktere nesmi byt v nazvu mista (z nazvu vznika soubor vrstvy v mape)
        private static readonly char[] zakazaneZnaky = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Read for the edited point and, for a new point, for the check that its name is not taken
        /// yet.
        /// </summary>
        private ISpravaSbernychMist spravaSbernychMist;
        private SpravaTypKontejneru spravaTypKontejneru;
        /// <summary>
        /// Looked up in SeznamSbernychMist both in the constructor and again in btnOK_Click.
        /// </summary>
        private int index;
        /// <summary>
        /// Disables the container controls, and makes OK leave an edited depot's containers alone
        /// and give a new depot an empty set.
        /// </summary>
        private bool prvniMisto;

        // vysledek dialogu
        private ISberneMisto sberneMisto = null;
        private string nazev = null;

        // kontejnery v dialogu, ve stejnem poradi jako radky lvKontejnery
        private List<TypKontejneru> typyKontejneru = new List<TypKontejneru>();
        /// <summary>
        /// Frequency codes 1 to 5, e.g. "obden" is code 2; item i here, item i of typyKontejneru
        /// and row i of lvKontejnery describe one container.
        /// </summary>
        private List<int> frekvence = new List<int>();

        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private RadioButton rbOsoba;
        private RadioButton rbFirma;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private TextBox tbJmeno;
        private TextBox tbPrijmeni;
        private TextBox tbNazevFirmy;
        private TextBox tbUlice;
        private TextBox tbCP;
        private TextBox tbMesto;
        private TextBox tbPSC;
        private ComboBox cbTypKontejneru;
        private ComboBox cbFrekvence;
        private Button btnPridejKontejner;
        private Button btnOdeberKontejner;
        private ListView lvKontejnery;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label lNazev;
        private Label lDepo;
        private Button btnOK;
        private Button btnZrusit;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Name of the point: after OK for a new point, from the start for an edited one. Null for
        /// a new point before a valid OK.
        /// </summary>
        public string Nazev
        {
            get { return nazev; }
        }

        /// <summary>
        /// After a valid OK: the new point (without coordinates; the caller sets them and adds the
        /// point to the list) or the edited point of the list itself. Null before that.
        /// </summary>
        public ISberneMisto SberneMisto
        {
            get { return sberneMisto; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="spravaMist">seznam sbernych mist</param>
        /// <param name="spravaKontejneru">typy kontejneru, ze kterych se vybira</param>
        /// <param name="index">-1 pro nove misto, jinak index upravovaneho mista v seznamu</param>
        /// <param name="prvniMisto">true pro depo (prvni misto)</param>
        public SbernyBod(ISpravaSbernychMist spravaMist, SpravaTypKontejneru spravaKontejneru, int index, bool prvniMisto)
        {
            // Creates the controls, so it has to run before any of them is filled below.
            InitializeComponent();

            this.spravaSbernychMist = spravaMist;
            this.spravaTypKontejneru = spravaKontejneru;
            this.index = index;
            this.prvniMisto = prvniMisto;

            cbFrekvence.Items.AddRange(nazvyFrekvenci);
            // vychozi frekvence 1x tydne
            cbFrekvence.SelectedIndex = 2;

            // The items are the TypKontejneru objects themselves, shown through ToString and cast
            // back in btnPridejKontejner_Click.
            for (int i = 0; i < spravaTypKontejneru.Pocet; i++)
                cbTypKontejneru.Items.Add(spravaTypKontejneru.DejKontejner(i));
            // With no container types nothing is selected, and Přidej then reports that a type has
            // to be chosen.
            if (cbTypKontejneru.Items.Count > 0)
                cbTypKontejneru.SelectedIndex = 0;

            if (index == -1)
            {
                this.Text = prvniMisto ? "Nové depo (první sběrné místo)" : "Nové sběrné místo";
                lNazev.Text = "Název místa se vytvoří z ulice a čísla popisného.";
            }
            else
            {
                // An index outside the list throws here, before the dialog is shown.
                ISberneMisto misto = spravaSbernychMist.SeznamSbernychMist[index];
                // For an edited point Nazev is known from the start, before any OK.
                nazev = misto.Nazev;
                this.Text = prvniMisto ? "Úprava depa" : "Úprava sběrného místa";
                lNazev.Text = "Název místa: " + misto.Nazev;

                // Loading happens before the read-only and depot locks below, so locked fields
                // still show the stored values.
                NactiMisto(misto);

                // The street and house number make up the name, so they stay as they are (unless
                // the point has no owner yet and they are empty).
                if (misto.Majitel != null)
                {
                    tbUlice.ReadOnly = true;
                    tbCP.ReadOnly = true;
                }
            }

            // For an existing depot any stored containers still appear in the disabled list, and
            // OK leaves them as they are.
            if (prvniMisto)
            {
                // depo nema kontejnery
                lDepo.Visible = true;
                cbTypKontejneru.Enabled = false;
                cbFrekvence.Enabled = false;
                btnPridejKontejner.Enabled = false;
                btnOdeberKontejner.Enabled = false;
                lvKontejnery.Enabled = false;
            }

            // Needed once here: rbOsoba is checked in InitializeComponent before the
            // CheckedChanged handlers are attached, so no event has set the field states yet.
            NastavMajitele();
        }

        /// <summary>
        /// Fills the dialog from an existing point. An owner with a company name is a company.
        /// </summary>
        private void NactiMisto(ISberneMisto misto)
        {
            MajitelKontejneru maj = misto.Majitel;
            if (maj != null)
            {
                // The person's names stay empty for a company, and the company name stays empty
                // for a person.
                if (!string.IsNullOrEmpty(maj.NazevFirmy))
                {
                    rbFirma.Checked = true;
                    tbNazevFirmy.Text = maj.NazevFirmy;
                }
                else
                {
                    rbOsoba.Checked = true;
                    tbJmeno.Text = maj.Jmeno;
                    tbPrijmeni.Text = maj.Prijmeni;
                }
                tbUlice.Text = maj.Ulice;
                // The numbers are shown without any space, e.g. a PSČ of 11000, which btnOK_Click
                // reads back the same way.
                tbCP.Text = maj.CP.ToString();
                tbMesto.Text = maj.Mesto;
                tbPSC.Text = maj.PSC.ToString();
            }

            if (misto.Kontejner != null)
            {
                // Rows come in the dictionary's enumeration order.
                foreach (KeyValuePair<TypKontejneru, IKontejner> k in misto.Kontejner)
                {
                    PridejRadek(k.Key, k.Value.Frekvence);
                }
            }
        }

        // prida kontejner do seznamu v dialogu
        private void PridejRadek(TypKontejneru typ, int frek)
        {
            // The three appends keep both lists and the rows aligned by index.
            typyKontejneru.Add(typ);
            frekvence.Add(frek);

            ListViewItem it = new ListViewItem(typ.ToString());
            // frek has to be 1 to 5: code 3 shows nazvyFrekvenci[2], "1x týdně"; any other code
            // throws.
            it.SubItems.Add(nazvyFrekvenci[frek - 1]);
            lvKontejnery.Items.Add(it);
        }

        // povoli pole podle druhu majitele
        private void NastavMajitele()
        {
            tbJmeno.Enabled = rbOsoba.Checked;
            tbPrijmeni.Enabled = rbOsoba.Checked;
            tbNazevFirmy.Enabled = rbFirma.Checked;
        }

        /// <summary>
        /// Both radio buttons use this handler, so switching either way updates the enabled fields.
        /// </summary>
        private void rbOsoba_CheckedChanged(object sender, EventArgs e)
        {
            NastavMajitele();
        }

        // pridani kontejneru
        private void btnPridejKontejner_Click(object sender, EventArgs e)
        {
            try
            {
                // Each check throws to the catch below, so the first failing check stops the rest
                // and nothing is added.
                if (cbTypKontejneru.SelectedItem == null)
                {
                    throw new ApplicationException("Vyberte typ kontejneru.");
                }
                if (cbFrekvence.SelectedIndex < 0)
                {
                    throw new ApplicationException("Vyberte frekvenci výběru.");
                }

                TypKontejneru typ = (TypKontejneru)cbTypKontejneru.SelectedItem;
                // A point holds at most one container per type (TypKontejneru.Equals compares the
                // name and the volume).
                if (typyKontejneru.Contains(typ))
                {
                    throw new ApplicationException("Kontejner tohoto typu už na sběrném místě je.");
                }

                // The code is the list position plus one: "1x 14 dní" at index 3 becomes 4.
                PridejRadek(typ, cbFrekvence.SelectedIndex + 1);
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // odebrani kontejneru
        private void btnOdeberKontejner_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected and index 0 is that row.
            if (lvKontejnery.SelectedIndices.Count == 0)
            {
                MessageBox.Show(this, "Vyberte kontejner ze seznamu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int i = lvKontejnery.SelectedIndices[0];
            // The same index is removed from all three so they stay aligned.
            typyKontejneru.RemoveAt(i);
            frekvence.RemoveAt(i);
            lvKontejnery.Items.RemoveAt(i);
        }

        // nacte kladne cele cislo z textoveho pole, jinak vyhodi chybu se zpravou
        private static int NactiCislo(string text, string zprava)
        {
            int cislo;
            // TryParse fails on letters, empty text and values beyond the int range, and zero and
            // negatives are refused too: "0" and "-5" give the message, "12" gives 12.
            if (!int.TryParse(text, out cislo) || cislo <= 0)
            {
                throw new ApplicationException(zprava);
            }
            return cislo;
        }

        /// <summary>
        /// Checks every field and only then changes anything. On an error a message is shown and
        /// the dialog stays open with DialogResult None; the list and the point stay untouched.
        /// The form has no AcceptButton or CancelButton: under Mono the Enter or Escape that closes
        /// a drop-down list also reaches the form and would press OK or Zrušit.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming makes input of only spaces count as empty.
                string jmeno = tbJmeno.Text.Trim();
                string prijmeni = tbPrijmeni.Text.Trim();
                string firma = tbNazevFirmy.Text.Trim();
                string ulice = tbUlice.Text.Trim();
                string mesto = tbMesto.Text.Trim();

                // Only the fields of the selected owner kind are required; text left in the other
                // kind's fields is ignored.
                if (rbFirma.Checked)
                {
                    if (firma == "")
                        throw new ApplicationException("Vyplňte název firmy.");
                }
                else
                {
                    if (jmeno == "" || prijmeni == "")
                        throw new ApplicationException("Vyplňte jméno a příjmení majitele.");
                }

                if (ulice == "")
                    throw new ApplicationException("Vyplňte ulici.");
                // The name becomes a file name of the point's map layer.
                if (ulice.IndexOfAny(zakazaneZnaky) >= 0)
                    throw new ApplicationException("Ulice nesmí obsahovat znaky \\ / : * ? \" < > |");

                // The house number is part of a new point's name, so only a positive whole number
                // passes.
                int cp = NactiCislo(tbCP.Text.Trim(), "Číslo popisné musí být kladné celé číslo.");

                if (mesto == "")
                    throw new ApplicationException("Vyplňte město.");

                // PSČ se pise i s mezerou, napr. "110 00"
                int psc = NactiCislo(tbPSC.Text.Replace(" ", ""), "PSČ musí být celé číslo, např. 11000.");

                // A company passes its name as the first name, an empty second name and true; a
                // person passes both names and false.
                MajitelKontejneru majitel;
                if (rbFirma.Checked)
                    majitel = new MajitelKontejneru(firma, "", ulice, cp, mesto, psc, true);
                else
                    majitel = new MajitelKontejneru(jmeno, prijmeni, ulice, cp, mesto, psc, false);

                if (index == -1)
                {
                    // Same name as the SberneMisto constructor builds. Map layers use the name in
                    // lower case, so names differing only in case are refused too.
                    string novyNazev = ulice + " " + cp.ToString();
                    // Example: "Hlavní 5" is refused when "hlavní 5" already exists; points
                    // without a name are skipped.
                    foreach (ISberneMisto m in spravaSbernychMist.SeznamSbernychMist)
                    {
                        if (m.Nazev != null && m.Nazev.ToLower() == novyNazev.ToLower())
                            throw new ApplicationException("Sběrné místo " + m.Nazev + " už existuje.");
                    }

                    Dictionary<TypKontejneru, IKontejner> kont = new Dictionary<TypKontejneru, IKontejner>();
                    // A new depot gets an empty container dictionary.
                    if (!prvniMisto)
                    {
                        for (int i = 0; i < typyKontejneru.Count; i++)
                            kont.Add(typyKontejneru[i], new Kontejner(typyKontejneru[i], frekvence[i]));
                    }

                    sberneMisto = new DiplomovaPrace.SberneMisto(majitel, kont);
                    // The name is taken from the created point, so Nazev matches what the point
                    // itself reports.
                    nazev = sberneMisto.Nazev;
                }
                else
                {
                    // The point of the list is changed in place, so the list holds the changes as
                    // soon as OK succeeds.
                    ISberneMisto misto = spravaSbernychMist.SeznamSbernychMist[index];
                    misto.Majitel = majitel;

                    // The depot keeps its containers as they are.
                    if (!prvniMisto)
                    {
                        // Example: stored types A and B, dialog rows B and C; B keeps its object
                        // with the new frequency, C gets a new Kontejner, and A is dropped because
                        // only the rows are copied into the new dictionary.
                        Dictionary<TypKontejneru, IKontejner> stare = misto.Kontejner;
                        Dictionary<TypKontejneru, IKontejner> kont = new Dictionary<TypKontejneru, IKontejner>();
                        for (int i = 0; i < typyKontejneru.Count; i++)
                        {
                            // A container that stays keeps its pickup dates; only its frequency
                            // changes.
                            if (stare != null && stare.ContainsKey(typyKontejneru[i]))
                            {
                                IKontejner k = stare[typyKontejneru[i]];
                                k.Frekvence = frekvence[i];
                                kont.Add(typyKontejneru[i], k);
                            }
                            else
                            {
                                kont.Add(typyKontejneru[i], new Kontejner(typyKontejneru[i], frekvence[i]));
                            }
                        }
                        misto.Kontejner = kont;
                    }

                    sberneMisto = misto;
                    nazev = misto.Nazev;
                }

                // Reached only when no check threw; setting DialogResult closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (ApplicationException ex)
            {
                // The dialog stays open with everything entered so far.
                MessageBox.Show(this, ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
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
        /// btnZrusit closes with Cancel through its DialogResult; btnOK has none, so only a
        /// successful btnOK_Click closes the dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbOsoba = new System.Windows.Forms.RadioButton();
            this.rbFirma = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbJmeno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPrijmeni = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNazevFirmy = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbUlice = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbCP = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbMesto = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbPSC = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbTypKontejneru = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbFrekvence = new System.Windows.Forms.ComboBox();
            this.btnPridejKontejner = new System.Windows.Forms.Button();
            this.btnOdeberKontejner = new System.Windows.Forms.Button();
            this.lvKontejnery = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lNazev = new System.Windows.Forms.Label();
            this.lDepo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnZrusit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOsoba);
            this.groupBox1.Controls.Add(this.rbFirma);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbJmeno);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbPrijmeni);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbNazevFirmy);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbUlice);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbCP);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbMesto);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbPSC);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 246);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Majitel";
            // 
            // rbOsoba
            // 
            this.rbOsoba.AutoSize = true;
            this.rbOsoba.Checked = true;
            this.rbOsoba.Location = new System.Drawing.Point(12, 20);
            this.rbOsoba.Name = "rbOsoba";
            this.rbOsoba.Size = new System.Drawing.Size(96, 17);
            this.rbOsoba.TabIndex = 0;
            this.rbOsoba.TabStop = true;
            this.rbOsoba.Text = "Fyzická osoba";
            this.rbOsoba.UseVisualStyleBackColor = true;
            this.rbOsoba.CheckedChanged += new System.EventHandler(this.rbOsoba_CheckedChanged);
            // 
            // rbFirma
            // 
            this.rbFirma.AutoSize = true;
            this.rbFirma.Location = new System.Drawing.Point(130, 20);
            this.rbFirma.Name = "rbFirma";
            this.rbFirma.Size = new System.Drawing.Size(50, 17);
            this.rbFirma.TabIndex = 1;
            this.rbFirma.Text = "Firma";
            this.rbFirma.UseVisualStyleBackColor = true;
            this.rbFirma.CheckedChanged += new System.EventHandler(this.rbOsoba_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Jméno";
            // 
            // tbJmeno
            // 
            this.tbJmeno.Location = new System.Drawing.Point(100, 50);
            this.tbJmeno.Name = "tbJmeno";
            this.tbJmeno.Size = new System.Drawing.Size(155, 20);
            this.tbJmeno.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Příjmení";
            // 
            // tbPrijmeni
            // 
            this.tbPrijmeni.Location = new System.Drawing.Point(100, 77);
            this.tbPrijmeni.Name = "tbPrijmeni";
            this.tbPrijmeni.Size = new System.Drawing.Size(155, 20);
            this.tbPrijmeni.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Název firmy";
            // 
            // tbNazevFirmy
            // 
            this.tbNazevFirmy.Location = new System.Drawing.Point(100, 104);
            this.tbNazevFirmy.Name = "tbNazevFirmy";
            this.tbNazevFirmy.Size = new System.Drawing.Size(155, 20);
            this.tbNazevFirmy.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Ulice";
            // 
            // tbUlice
            // 
            this.tbUlice.Location = new System.Drawing.Point(100, 131);
            this.tbUlice.Name = "tbUlice";
            this.tbUlice.Size = new System.Drawing.Size(155, 20);
            this.tbUlice.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Číslo popisné";
            // 
            // tbCP
            // 
            this.tbCP.Location = new System.Drawing.Point(100, 158);
            this.tbCP.Name = "tbCP";
            this.tbCP.Size = new System.Drawing.Size(155, 20);
            this.tbCP.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 188);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Město";
            // 
            // tbMesto
            // 
            this.tbMesto.Location = new System.Drawing.Point(100, 185);
            this.tbMesto.Name = "tbMesto";
            this.tbMesto.Size = new System.Drawing.Size(155, 20);
            this.tbMesto.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 215);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "PSČ";
            // 
            // tbPSC
            // 
            this.tbPSC.Location = new System.Drawing.Point(100, 212);
            this.tbPSC.Name = "tbPSC";
            this.tbPSC.Size = new System.Drawing.Size(155, 20);
            this.tbPSC.TabIndex = 15;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cbTypKontejneru);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.cbFrekvence);
            this.groupBox2.Controls.Add(this.btnPridejKontejner);
            this.groupBox2.Controls.Add(this.btnOdeberKontejner);
            this.groupBox2.Controls.Add(this.lvKontejnery);
            this.groupBox2.Location = new System.Drawing.Point(290, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 246);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Kontejnery";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Typ kontejneru";
            // 
            // cbTypKontejneru
            // 
            this.cbTypKontejneru.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypKontejneru.FormattingEnabled = true;
            this.cbTypKontejneru.Location = new System.Drawing.Point(110, 19);
            this.cbTypKontejneru.Name = "cbTypKontejneru";
            this.cbTypKontejneru.Size = new System.Drawing.Size(190, 21);
            this.cbTypKontejneru.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 49);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Frekvence výběru";
            // 
            // cbFrekvence
            // 
            this.cbFrekvence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrekvence.FormattingEnabled = true;
            this.cbFrekvence.Location = new System.Drawing.Point(110, 46);
            this.cbFrekvence.Name = "cbFrekvence";
            this.cbFrekvence.Size = new System.Drawing.Size(190, 21);
            this.cbFrekvence.TabIndex = 3;
            // 
            // btnPridejKontejner
            // 
            this.btnPridejKontejner.Location = new System.Drawing.Point(110, 73);
            this.btnPridejKontejner.Name = "btnPridejKontejner";
            this.btnPridejKontejner.Size = new System.Drawing.Size(90, 23);
            this.btnPridejKontejner.TabIndex = 4;
            this.btnPridejKontejner.Text = "Přidej";
            this.btnPridejKontejner.UseVisualStyleBackColor = true;
            this.btnPridejKontejner.Click += new System.EventHandler(this.btnPridejKontejner_Click);
            // 
            // btnOdeberKontejner
            // 
            this.btnOdeberKontejner.Location = new System.Drawing.Point(210, 73);
            this.btnOdeberKontejner.Name = "btnOdeberKontejner";
            this.btnOdeberKontejner.Size = new System.Drawing.Size(90, 23);
            this.btnOdeberKontejner.TabIndex = 5;
            this.btnOdeberKontejner.Text = "Odeber";
            this.btnOdeberKontejner.UseVisualStyleBackColor = true;
            this.btnOdeberKontejner.Click += new System.EventHandler(this.btnOdeberKontejner_Click);
            // 
            // lvKontejnery
            // 
            this.lvKontejnery.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvKontejnery.FullRowSelect = true;
            this.lvKontejnery.HideSelection = false;
            this.lvKontejnery.Location = new System.Drawing.Point(10, 102);
            this.lvKontejnery.MultiSelect = false;
            this.lvKontejnery.Name = "lvKontejnery";
            this.lvKontejnery.Size = new System.Drawing.Size(290, 134);
            this.lvKontejnery.TabIndex = 6;
            this.lvKontejnery.UseCompatibleStateImageBehavior = false;
            this.lvKontejnery.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Typ kontejneru";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Frekvence výběru";
            this.columnHeader2.Width = 120;
            // 
            // lNazev
            // 
            this.lNazev.AutoSize = true;
            this.lNazev.Location = new System.Drawing.Point(12, 266);
            this.lNazev.Name = "lNazev";
            this.lNazev.Size = new System.Drawing.Size(0, 13);
            this.lNazev.TabIndex = 2;
            // 
            // lDepo
            // 
            this.lDepo.AutoSize = true;
            this.lDepo.Location = new System.Drawing.Point(12, 284);
            this.lDepo.Name = "lDepo";
            this.lDepo.Size = new System.Drawing.Size(380, 13);
            this.lDepo.TabIndex = 3;
            this.lDepo.Text = "Depo je začátkem a koncem všech tras, kontejnery se na něm nevybírají.";
            this.lDepo.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(444, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnZrusit
            // 
            this.btnZrusit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnZrusit.Location = new System.Drawing.Point(525, 270);
            this.btnZrusit.Name = "btnZrusit";
            this.btnZrusit.Size = new System.Drawing.Size(75, 23);
            this.btnZrusit.TabIndex = 5;
            this.btnZrusit.Text = "Zrušit";
            this.btnZrusit.UseVisualStyleBackColor = true;
            // 
            // SbernyBod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 305);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lNazev);
            this.Controls.Add(this.lDepo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnZrusit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SbernyBod";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sběrné místo";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
