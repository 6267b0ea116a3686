/*
 * Window that lists one patient's meetings and prints them. Assigning PatientManager shows the
 * patient's name and loads that patient's meetings into a MeetingSet by patient id. It sorts them,
 * hands the patient and the set to a shared MeetingPrint, and adds one grid row per meeting. The
 * menu opens a print preview of that MeetingPrint's document, or a printer dialog whose chosen
 * settings are stored in Options and applied to the document.
 */
namespace PhoenixDLL.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using PhoenixDLL.Class;
    using PhoenixDLL.Class.Managers;
    using Utils.DataBase;
    using PhoenixDLL.GUI.Managers;
    using PhoenixDLL.Print;
    using Utils.Logs;

    /// <summary>
    /// Interface permettant de gérer les rendez-vous d'un patient
    /// </summary>
    public class fr_MeetingsViewer : Form
    {
        #region Composants

        private IContainer components;
        private TableLayoutPanel tlp_General;
        private Label lbl_Nom;
        public DataGridView dgv_Results;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem imprimerToolStripMenuItem;
        private ToolStripMenuItem fermerToolStripMenuItem;
        private DataGridViewTextBoxColumn ColumnFrom;
        private PrintPreviewDialog ppd;
        private ToolStripMenuItem configurerLimprimanteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a menu strip at the top, and below it a one-column table with the name
        /// label in a 34-pixel row and the read-only, single-selection grid in the second row; the
        /// three menu items are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(fr_MeetingsViewer));
            this.tlp_General = new TableLayoutPanel();
            this.dgv_Results = new DataGridView();
            this.ColumnFrom = new DataGridViewTextBoxColumn();
            this.lbl_Nom = new Label();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.imprimerToolStripMenuItem = new ToolStripMenuItem();
            this.fermerToolStripMenuItem = new ToolStripMenuItem();
            this.ppd = new PrintPreviewDialog();
            this.configurerLimprimanteToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tlp_General.SuspendLayout();
            ((ISupportInitialize)this.dgv_Results).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_General
            // 
            this.tlp_General.ColumnCount = 1;
            this.tlp_General.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_General.Controls.Add(this.dgv_Results, 0, 1);
            this.tlp_General.Controls.Add(this.lbl_Nom, 0, 0);
            this.tlp_General.Dock = DockStyle.Fill;
            this.tlp_General.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.tlp_General.Location = new Point(0, 24);
            this.tlp_General.Name = "tlp_General";
            this.tlp_General.RowCount = 2;
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Absolute, 571F));
            this.tlp_General.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlp_General.Size = new Size(557, 610);
            this.tlp_General.TabIndex = 0;
            // 
            // dgv_Results
            // 
            this.dgv_Results.AllowUserToAddRows = false;
            this.dgv_Results.AllowUserToDeleteRows = false;
            this.dgv_Results.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Results.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnFrom});
            this.dgv_Results.Dock = DockStyle.Fill;
            this.dgv_Results.GridColor = SystemColors.InactiveCaption;
            this.dgv_Results.Location = new Point(3, 37);
            this.dgv_Results.MultiSelect = false;
            this.dgv_Results.Name = "dgv_Results";
            this.dgv_Results.ReadOnly = true;
            this.dgv_Results.RowHeadersVisible = false;
            this.dgv_Results.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgv_Results.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Results.Size = new Size(551, 570);
            this.dgv_Results.TabIndex = 4;
            // 
            // ColumnFrom
            // 
            this.ColumnFrom.HeaderText = "Rendez-vous";
            this.ColumnFrom.Name = "ColumnFrom";
            this.ColumnFrom.ReadOnly = true;
            // 
            // lbl_Nom
            // 
            this.lbl_Nom.AutoSize = true;
            this.lbl_Nom.Dock = DockStyle.Fill;
            this.lbl_Nom.ImageAlign = ContentAlignment.MiddleLeft;
            this.lbl_Nom.Location = new Point(3, 0);
            this.lbl_Nom.Name = "lbl_Nom";
            this.lbl_Nom.Size = new Size(551, 34);
            this.lbl_Nom.TabIndex = 0;
            this.lbl_Nom.Text = "Aucun Patient selectionné";
            this.lbl_Nom.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = ToolStripRenderMode.System;
            this.menuStrip1.Size = new Size(557, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.configurerLimprimanteToolStripMenuItem,
            this.imprimerToolStripMenuItem,
            this.toolStripSeparator1,
            this.fermerToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(45, 20);
            this.menuToolStripMenuItem.Text = "&Menu";
            // 
            // imprimerToolStripMenuItem
            // 
            this.imprimerToolStripMenuItem.Name = "imprimerToolStripMenuItem";
            this.imprimerToolStripMenuItem.Size = new Size(215, 22);
            this.imprimerToolStripMenuItem.Text = "&Aperçu avant impression...";
            this.imprimerToolStripMenuItem.Click += new EventHandler(this.MenuClick_PrintPreview);
            // 
            // fermerToolStripMenuItem
            // 
            this.fermerToolStripMenuItem.Name = "fermerToolStripMenuItem";
            this.fermerToolStripMenuItem.Size = new Size(215, 22);
            this.fermerToolStripMenuItem.Text = "&Fermer";
            this.fermerToolStripMenuItem.Click += new EventHandler(this.MenuClick_Quit);
            // 
            // ppd
            // 
            this.ppd.AutoScrollMargin = new Size(0, 0);
            this.ppd.AutoScrollMinSize = new Size(0, 0);
            this.ppd.ClientSize = new Size(400, 300);
            this.ppd.Enabled = true;
            this.ppd.Icon = (Icon)resources.GetObject("ppd.Icon");
            this.ppd.Name = "ppd";
            this.ppd.ShowIcon = false;
            this.ppd.Visible = false;
            // 
            // configurerLimprimanteToolStripMenuItem
            // 
            this.configurerLimprimanteToolStripMenuItem.Name = "configurerLimprimanteToolStripMenuItem";
            this.configurerLimprimanteToolStripMenuItem.Size = new Size(215, 22);
            this.configurerLimprimanteToolStripMenuItem.Text = "&Configurer l'imprimante...";
            this.configurerLimprimanteToolStripMenuItem.Click += new EventHandler(this.MenuClick_SetupPrinter);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(212, 6);
            // 
            // fr_MeetingsViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(557, 634);
            this.Controls.Add(this.tlp_General);
            this.Controls.Add(this.menuStrip1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "fr_MeetingsViewer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Visionner les rendez-vous...";
            this.tlp_General.ResumeLayout(false);
            this.tlp_General.PerformLayout();
            ((ISupportInitialize)this.dgv_Results).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Propriétés
        private PatientManager vPatientManager = new PatientManager();
        /// <summary>
        /// Donne ou obtient le patient en cours
        /// </summary>
        public PatientManager PatientManager
        {
            get
            {
                return vPatientManager;
            }
            set 
            {
                vPatientManager = value;

                // The label shows the patient's ToString text, replacing the blank set in the
                // constructor.
                lbl_Nom.Text = value.ToString();

                // A new set is built on each assignment, so meetings of a previously shown patient
                // are not reused.
                ms = new MeetingSet();
                ms.Fill(vPatientManager.IDPatient);

                // With no meetings the setter stops here, before vMeetingPrint receives this
                // patient or set, so the print object keeps whatever it held before.
                if (ms.MeetingList.Count < 1)
                {
                    return;
                }

                // Sorted once, before both the print object and the grid take it, so both show the
                // same order.
                ms.Sort();

                vMeetingPrint.PatientManager = vPatientManager;
                vMeetingPrint.MeetingSet = ms;

                foreach (Components.Agenda.Management.StructsEnums.MeetingRow rdv in ms.MeetingList)
                {
                    // Rows are appended without clearing dgv_Results, so each assignment adds to
                    // the rows already listed.
                    dgv_Results.Rows.Add(rdv.ToString());
                }
            }
        }

        /// <summary>
        /// Classe de gestion de la base de donnée
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);

        /// <summary>
        /// One print object for the form's lifetime; its Document is what the preview shows and
        /// what the printer dialog configures.
        /// </summary>
        private MeetingPrint vMeetingPrint = new MeetingPrint();

        private MeetingSet ms = new MeetingSet();

        #endregion

        #region Méthodes

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public fr_MeetingsViewer()
            :base()
        {
            InitializeComponent();

            // Clears the designer's placeholder text until a patient is assigned.
            lbl_Nom.Text = "";
        }

        #region Menu
        /// <summary>
        /// Click sur le bouton quit
        /// </summary>
        /// <param name="sender">Objet contenaant la fonction</param>
        /// <param name="e">Arguments</param>
        private void MenuClick_Quit(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Affiche un pré affichage avant impression
        /// </summary>
        /// <param name="sender">Objet contenaant la fonction</param>
        /// <param name="e">Arguments</param>
        private void MenuClick_PrintPreview(object sender, EventArgs e)
        {
            // On recupere les options
            vMeetingPrint.Document.PrinterSettings = Options.Instance.PrinterSettingsMeetings;

            // On lie le document
            ppd.Document = vMeetingPrint.Document;

            // On affiche
            ppd.ShowDialog();
        }

        /// <summary>
        /// Click sur le bouton de configuration de l'imprimante
        /// </summary>
        /// <param name="sender">Objet contenaant la fonction</param>
        /// <param name="e">Arguments</param>
        private void MenuClick_SetupPrinter(object sender, EventArgs e)
        {
            // On recupere les options
            var printDial = new PrintDialog();
            // The dialog opens on the stored meeting printer settings.
            printDial.PrinterSettings = Options.Instance.PrinterSettingsMeetings;

            // On affiche le choix
            DialogResult res = printDial.ShowDialog();

            // Si pas de choix, on quitte
            if (res != DialogResult.OK)
            {
                // On cancel, the settings are not written back to Options or the document.
                return;
            }

            // Sinon on enregistre
            Options.Instance.PrinterSettingsMeetings = printDial.PrinterSettings;
            // The document takes the new settings too, and the preview also reloads them from
            // Options each time it opens.
            vMeetingPrint.Document.PrinterSettings = printDial.PrinterSettings;
        }

        #endregion

        #endregion
    }
}
