/*
 * Provides a base search dialog built around a read-only results grid, a status strip with a
 * progress bar, and a right-click menu. Double-click, the Return key and the Add and Delete menu
 * items all call virtual methods, so derived dialogs supply the searching, confirming and editing.
 * The form starts with a DialogResult of Cancel and switches to OK only when a row is selected and
 * confirmed, so a caller using ShowDialog can tell a choice from a dismissal. The protected thread
 * field is left for derived forms that run their search in the background.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.GUI.Seekers.Root
{
    public class fr_RootSeeker : Form
    {
        #region Variables

        /// <summary>
        /// Holds the background search thread of a derived form. It is null until a derived
        /// RefreshDGV starts one, and that method checks it before replacing it.
        /// </summary>
        protected Thread th_Seeker;

        #endregion
        #region Constructeur

        /// <summary>
        /// Constructeur par défaut de la classe.
        /// </summary>
        public fr_RootSeeker()
        {
            InitializeComponent();
            // Closing the window without confirming therefore reports Cancel. Setting DialogResult
            // on a form shown modally also closes it, so this value may be set only to OK and only
            // at confirmation.
            DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Events

        /// <summary>
        /// Evènement DoubleClick du DataGridView.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dgv_DoubleClick(object sender, EventArgs e)
        {
            ExecuteDoubleClick();
        }

        /// <summary>
        /// Evènement MouseDown du DataGridView.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DGV_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click does not change the grid selection on its own, so the row under
                // the cursor is selected here and the context menu acts on that row. RowIndex is
                // -1 over headers or empty space, and then the selection stays as it was.
                DataGridView.HitTestInfo hTest = dgv_Results.HitTest(e.X, e.Y);
                if (hTest.RowIndex > -1)
                {
                    dgv_Results.ClearSelection();
                    dgv_Results.Rows[hTest.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Evènement KeyPressed du formulaire.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_KeyPressed(object sender, KeyEventArgs e)
        {
            ExecuteKeyPressed(e);
        }

        /// <summary>
        /// Evènement déclenché sur un ajout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Add(object sender, EventArgs e)
        {
            ExecuteAdd();
        }

        /// <summary>
        /// Evènement déclenché sur une suppression.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_Del(object sender, EventArgs e)
        {
            ExecuteDel();
        }
        #endregion
        #region Méthodes

        /// <summary>
        /// Méthode définissant le comportement du frame en double cliquant sur l'item du datagridview.
        /// </summary>
        protected virtual void ExecuteDoubleClick()
        {
            // Confirms only when a row is selected. Because MultiSelect is false, at most one row
            // can be selected.
            if (dgv_Results.SelectedRows.Count > 0)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Méthode réagissant au KeyPress sur le DataGridView
        /// </summary>
        /// <param name="e"></param>
        protected void ExecuteKeyPressed(KeyEventArgs e)
        {
            // Return confirms only when the grid holds exactly one row. With several results the
            // user must double-click. The KeyPreview setting on the form lets KeyUp reach this
            // method even when the grid has focus.
            if (e.KeyCode == Keys.Return)
            {
                if (dgv_Results.SelectedRows.Count < 1)
                    return;
                else
                {
                    if (dgv_Results.Rows.Count == 1)
                        ExecuteDoubleClick();
                }
            }
        }
        /// <summary>
        /// Méthode définissant le comportement à l'ouverture d'un manager associé.
        /// </summary>
        protected virtual void ExecuteAdd()
        { }
        /// <summary>
        /// Méthode définissant le comportement à la suppression via un manager associé.
        /// </summary>
        protected virtual void ExecuteDel()
        { }

        /// <summary>
        /// Méthode virtuelle de mise à jour du DataGridView.
        /// </summary>
        protected virtual void RefreshDGV()
        { }
        #endregion
        #region Accesseurs

        /// <summary>
        /// Accesseur indiquant si le bouton delete est visible ou non.
        /// </summary>
        public bool DeleteVisible
        {
            set
            {
                // The Delete item is hidden in InitializeComponent, so a caller must set this
                // property to true to offer deletion.
                tsMenu_Del.Visible = value;
            }
            get
            {
                return tsMenu_Del.Visible;
            }
        }
        #endregion

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.StatusStrip ss_Status;
        public System.Windows.Forms.ToolStripProgressBar tsPB_ProgressBar;
        public System.Windows.Forms.DataGridView dgv_Results;
        private System.Windows.Forms.ContextMenuStrip cms_Context;
        private System.Windows.Forms.ToolStripMenuItem tsMenu_Add;
        protected System.Windows.Forms.ToolStripMenuItem tsMenu_Del;

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns the context menu, before the base form
            // disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts at y = 94 and is anchored on all four sides. This leaves a band at the
        /// top for the search fields of derived forms. The grid has full-row selection, single
        /// selection and read-only cells, so SelectedRows[0] is always the one confirmed row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fr_RootSeeker));
            this.dgv_Results = new System.Windows.Forms.DataGridView();
            this.cms_Context = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu_Del = new System.Windows.Forms.ToolStripMenuItem();
            this.ss_Status = new System.Windows.Forms.StatusStrip();
            this.tsPB_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).BeginInit();
            this.cms_Context.SuspendLayout();
            this.ss_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_Results
            // 
            this.dgv_Results.AllowUserToAddRows = false;
            this.dgv_Results.AllowUserToDeleteRows = false;
            this.dgv_Results.AllowUserToOrderColumns = true;
            this.dgv_Results.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Results.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Results.ContextMenuStrip = this.cms_Context;
            this.dgv_Results.GridColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgv_Results.Location = new System.Drawing.Point(0, 94);
            this.dgv_Results.MultiSelect = false;
            this.dgv_Results.Name = "dgv_Results";
            this.dgv_Results.ReadOnly = true;
            this.dgv_Results.RowHeadersVisible = false;
            this.dgv_Results.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgv_Results.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Results.Size = new System.Drawing.Size(517, 596);
            this.dgv_Results.TabIndex = 3;
            this.dgv_Results.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DGV_MouseDown);
            this.dgv_Results.DoubleClick += new System.EventHandler(this.Dgv_DoubleClick);
            // 
            // cms_Context
            // 
            this.cms_Context.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenu_Add,
            this.tsMenu_Del});
            this.cms_Context.Name = "cms_Context";
            this.cms_Context.Size = new System.Drawing.Size(138, 48);
            // 
            // tsMenu_Add
            // 
            this.tsMenu_Add.Name = "tsMenu_Add";
            this.tsMenu_Add.Size = new System.Drawing.Size(137, 22);
            this.tsMenu_Add.Text = "&Ajouter...";
            this.tsMenu_Add.Click += new System.EventHandler(this.Event_Add);
            // 
            // tsMenu_Del
            // 
            this.tsMenu_Del.Name = "tsMenu_Del";
            this.tsMenu_Del.Size = new System.Drawing.Size(137, 22);
            this.tsMenu_Del.Text = "&Supprimer.";
            this.tsMenu_Del.Visible = false;
            this.tsMenu_Del.Click += new System.EventHandler(this.Event_Del);
            // 
            // ss_Status
            // 
            this.ss_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPB_ProgressBar});
            this.ss_Status.Location = new System.Drawing.Point(0, 690);
            this.ss_Status.Name = "ss_Status";
            this.ss_Status.Size = new System.Drawing.Size(517, 22);
            this.ss_Status.TabIndex = 1;
            this.ss_Status.Text = "statusStrip1";
            // 
            // tsPB_ProgressBar
            // 
            this.tsPB_ProgressBar.Name = "tsPB_ProgressBar";
            this.tsPB_ProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // fr_RootSeeker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 712);
            this.Controls.Add(this.dgv_Results);
            this.Controls.Add(this.ss_Status);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "fr_RootSeeker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recherche";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Event_KeyPressed);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Results)).EndInit();
            this.cms_Context.ResumeLayout(false);
            this.ss_Status.ResumeLayout(false);
            this.ss_Status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
