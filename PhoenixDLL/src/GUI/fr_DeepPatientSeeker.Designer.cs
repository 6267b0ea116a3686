namespace PhoenixDLL.GUI
{
    partial class fr_DeepPatientSeeker
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_DeepPatientSeeker));
            this.tlp_General = new System.Windows.Forms.TableLayoutPanel();
            this.gb_Options = new System.Windows.Forms.GroupBox();
            this.rb_BirthPlace = new System.Windows.Forms.RadioButton();
            this.rb_LastUpdate = new System.Windows.Forms.RadioButton();
            this.rb_ZipCode = new System.Windows.Forms.RadioButton();
            this.rb_DateOfBirth = new System.Windows.Forms.RadioButton();
            this.rb_Profession = new System.Windows.Forms.RadioButton();
            this.dgv_Result = new System.Windows.Forms.DataGridView();
            this.cms_DgvContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_ModifyPatient = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Seek = new System.Windows.Forms.Button();
            this.gb_Seek = new System.Windows.Forms.GroupBox();
            this.dtp_Date = new System.Windows.Forms.DateTimePicker();
            this.tb_Text = new System.Windows.Forms.TextBox();
            this.ms_Menu = new System.Windows.Forms.MenuStrip();
            this.tsmi_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.pg_Patient = new System.Windows.Forms.PropertyGrid();
            this.tlp_General.SuspendLayout();
            this.gb_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).BeginInit();
            this.cms_DgvContext.SuspendLayout();
            this.gb_Seek.SuspendLayout();
            this.ms_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_General
            // 
            this.tlp_General.ColumnCount = 3;
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 348F));
            this.tlp_General.Controls.Add(this.gb_Options, 0, 0);
            this.tlp_General.Controls.Add(this.dgv_Result, 1, 2);
            this.tlp_General.Controls.Add(this.btn_Seek, 1, 1);
            this.tlp_General.Controls.Add(this.gb_Seek, 1, 0);
            this.tlp_General.Controls.Add(this.pg_Patient, 2, 0);
            this.tlp_General.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_General.Location = new System.Drawing.Point(0, 24);
            this.tlp_General.Name = "tlp_General";
            this.tlp_General.RowCount = 3;
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 242F));
            this.tlp_General.Size = new System.Drawing.Size(831, 542);
            this.tlp_General.TabIndex = 0;
            // 
            // gb_Options
            // 
            this.gb_Options.Controls.Add(this.rb_BirthPlace);
            this.gb_Options.Controls.Add(this.rb_LastUpdate);
            this.gb_Options.Controls.Add(this.rb_ZipCode);
            this.gb_Options.Controls.Add(this.rb_DateOfBirth);
            this.gb_Options.Controls.Add(this.rb_Profession);
            this.gb_Options.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Options.Location = new System.Drawing.Point(3, 3);
            this.gb_Options.Name = "gb_Options";
            this.tlp_General.SetRowSpan(this.gb_Options, 3);
            this.gb_Options.Size = new System.Drawing.Size(149, 536);
            this.gb_Options.TabIndex = 0;
            this.gb_Options.TabStop = false;
            this.gb_Options.Text = "Options de recherche";
            // 
            // rb_BirthPlace
            // 
            this.rb_BirthPlace.AutoSize = true;
            this.rb_BirthPlace.Location = new System.Drawing.Point(7, 123);
            this.rb_BirthPlace.Name = "rb_BirthPlace";
            this.rb_BirthPlace.Size = new System.Drawing.Size(111, 17);
            this.rb_BirthPlace.TabIndex = 4;
            this.rb_BirthPlace.TabStop = true;
            this.rb_BirthPlace.Text = "Lieu de naissance";
            this.rb_BirthPlace.UseVisualStyleBackColor = true;
            this.rb_BirthPlace.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_LastUpdate
            // 
            this.rb_LastUpdate.AutoSize = true;
            this.rb_LastUpdate.Location = new System.Drawing.Point(7, 99);
            this.rb_LastUpdate.Name = "rb_LastUpdate";
            this.rb_LastUpdate.Size = new System.Drawing.Size(118, 17);
            this.rb_LastUpdate.TabIndex = 3;
            this.rb_LastUpdate.TabStop = true;
            this.rb_LastUpdate.Text = "Dernière mise à jour";
            this.rb_LastUpdate.UseVisualStyleBackColor = true;
            this.rb_LastUpdate.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_ZipCode
            // 
            this.rb_ZipCode.AutoSize = true;
            this.rb_ZipCode.Location = new System.Drawing.Point(7, 75);
            this.rb_ZipCode.Name = "rb_ZipCode";
            this.rb_ZipCode.Size = new System.Drawing.Size(99, 17);
            this.rb_ZipCode.TabIndex = 2;
            this.rb_ZipCode.TabStop = true;
            this.rb_ZipCode.Text = "Par code postal";
            this.rb_ZipCode.UseVisualStyleBackColor = true;
            this.rb_ZipCode.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_DateOfBirth
            // 
            this.rb_DateOfBirth.AutoSize = true;
            this.rb_DateOfBirth.Location = new System.Drawing.Point(7, 52);
            this.rb_DateOfBirth.Name = "rb_DateOfBirth";
            this.rb_DateOfBirth.Size = new System.Drawing.Size(131, 17);
            this.rb_DateOfBirth.TabIndex = 1;
            this.rb_DateOfBirth.Text = "Par date de naissance";
            this.rb_DateOfBirth.UseVisualStyleBackColor = true;
            this.rb_DateOfBirth.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // rb_Profession
            // 
            this.rb_Profession.AutoSize = true;
            this.rb_Profession.Checked = true;
            this.rb_Profession.Location = new System.Drawing.Point(7, 29);
            this.rb_Profession.Name = "rb_Profession";
            this.rb_Profession.Size = new System.Drawing.Size(92, 17);
            this.rb_Profession.TabIndex = 0;
            this.rb_Profession.TabStop = true;
            this.rb_Profession.Text = "Par profession";
            this.rb_Profession.UseVisualStyleBackColor = true;
            this.rb_Profession.CheckedChanged += new System.EventHandler(this.Event_rb_CheckedChanged);
            // 
            // dgv_Result
            // 
            this.dgv_Result.AllowUserToAddRows = false;
            this.dgv_Result.AllowUserToDeleteRows = false;
            this.dgv_Result.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Result.ContextMenuStrip = this.cms_DgvContext;
            this.dgv_Result.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Result.Location = new System.Drawing.Point(158, 78);
            this.dgv_Result.MultiSelect = false;
            this.dgv_Result.Name = "dgv_Result";
            this.dgv_Result.ReadOnly = true;
            this.dgv_Result.RowHeadersVisible = false;
            this.dgv_Result.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Result.Size = new System.Drawing.Size(322, 461);
            this.dgv_Result.TabIndex = 2;
            this.dgv_Result.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_DGV_MouseDown);
            this.dgv_Result.DoubleClick += new System.EventHandler(this.DoubleClick_DataGridView);
            // 
            // cms_DgvContext
            // 
            this.cms_DgvContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_ModifyPatient});
            this.cms_DgvContext.Name = "cms_DgvContext";
            this.cms_DgvContext.Size = new System.Drawing.Size(136, 26);
            // 
            // tsmi_ModifyPatient
            // 
            this.tsmi_ModifyPatient.Name = "tsmi_ModifyPatient";
            this.tsmi_ModifyPatient.Size = new System.Drawing.Size(135, 22);
            this.tsmi_ModifyPatient.Text = "&Modifier...";
            this.tsmi_ModifyPatient.Click += new System.EventHandler(this.Menu_ModifyPatient);
            // 
            // btn_Seek
            // 
            this.btn_Seek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Seek.Location = new System.Drawing.Point(158, 52);
            this.btn_Seek.Name = "btn_Seek";
            this.btn_Seek.Size = new System.Drawing.Size(322, 20);
            this.btn_Seek.TabIndex = 3;
            this.btn_Seek.Text = "Rechercher";
            this.btn_Seek.UseVisualStyleBackColor = true;
            this.btn_Seek.Click += new System.EventHandler(this.Click_Seek);
            // 
            // gb_Seek
            // 
            this.gb_Seek.Controls.Add(this.dtp_Date);
            this.gb_Seek.Controls.Add(this.tb_Text);
            this.gb_Seek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Seek.Location = new System.Drawing.Point(158, 3);
            this.gb_Seek.Name = "gb_Seek";
            this.gb_Seek.Size = new System.Drawing.Size(322, 43);
            this.gb_Seek.TabIndex = 4;
            this.gb_Seek.TabStop = false;
            this.gb_Seek.Text = "Profession:";
            // 
            // dtp_Date
            // 
            this.dtp_Date.Location = new System.Drawing.Point(69, 15);
            this.dtp_Date.Name = "dtp_Date";
            this.dtp_Date.Size = new System.Drawing.Size(40, 20);
            this.dtp_Date.TabIndex = 1;
            // 
            // tb_Text
            // 
            this.tb_Text.Location = new System.Drawing.Point(3, 16);
            this.tb_Text.Name = "tb_Text";
            this.tb_Text.Size = new System.Drawing.Size(60, 20);
            this.tb_Text.TabIndex = 0;
            // 
            // ms_Menu
            // 
            this.ms_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Help});
            this.ms_Menu.Location = new System.Drawing.Point(0, 0);
            this.ms_Menu.Name = "ms_Menu";
            this.ms_Menu.Size = new System.Drawing.Size(831, 24);
            this.ms_Menu.TabIndex = 1;
            this.ms_Menu.Text = "menuStrip1";
            // 
            // tsmi_Help
            // 
            this.tsmi_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Options});
            this.tsmi_Help.Name = "tsmi_Help";
            this.tsmi_Help.Size = new System.Drawing.Size(40, 20);
            this.tsmi_Help.Text = "&Aide";
            // 
            // tsmi_Options
            // 
            this.tsmi_Options.Name = "tsmi_Options";
            this.tsmi_Options.Size = new System.Drawing.Size(134, 22);
            this.tsmi_Options.Text = "&Options...";
            this.tsmi_Options.Click += new System.EventHandler(this.MenuClick_Options);
            // 
            // pg_Patient
            // 
            this.pg_Patient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pg_Patient.Enabled = false;
            this.pg_Patient.Location = new System.Drawing.Point(486, 3);
            this.pg_Patient.Name = "pg_Patient";
            this.tlp_General.SetRowSpan(this.pg_Patient, 3);
            this.pg_Patient.Size = new System.Drawing.Size(342, 536);
            this.pg_Patient.TabIndex = 5;
            // 
            // fr_DeepPatientSeeker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 566);
            this.Controls.Add(this.tlp_General);
            this.Controls.Add(this.ms_Menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.ms_Menu;
            this.Name = "fr_DeepPatientSeeker";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Phoenix - Eye";
            this.tlp_General.ResumeLayout(false);
            this.gb_Options.ResumeLayout(false);
            this.gb_Options.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Result)).EndInit();
            this.cms_DgvContext.ResumeLayout(false);
            this.gb_Seek.ResumeLayout(false);
            this.gb_Seek.PerformLayout();
            this.ms_Menu.ResumeLayout(false);
            this.ms_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_General;
        private System.Windows.Forms.GroupBox gb_Options;
        private System.Windows.Forms.RadioButton rb_DateOfBirth;
        private System.Windows.Forms.RadioButton rb_Profession;
        private System.Windows.Forms.TextBox tb_Text;
        private System.Windows.Forms.DataGridView dgv_Result;
        private System.Windows.Forms.Button btn_Seek;
        private System.Windows.Forms.GroupBox gb_Seek;
        private System.Windows.Forms.MenuStrip ms_Menu;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Help;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Options;
        private System.Windows.Forms.DateTimePicker dtp_Date;
        private System.Windows.Forms.RadioButton rb_ZipCode;
        private System.Windows.Forms.RadioButton rb_LastUpdate;
        private System.Windows.Forms.RadioButton rb_BirthPlace;
        private System.Windows.Forms.ContextMenuStrip cms_DgvContext;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ModifyPatient;
        private System.Windows.Forms.PropertyGrid pg_Patient;
    }
}
