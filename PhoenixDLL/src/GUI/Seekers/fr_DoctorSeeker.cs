using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Recherche des médecins par nom, prénom, médecin traitant et homéopathe
    /// </summary>
    public class fr_DoctorSeeker : fr_RootSeeker
    {
        /// <summary>
        /// Le médecin sélectionné
        /// </summary>
        private DoctorManager vDoctorManager = new DoctorManager();
        /// <summary>
        /// Le nom cherché
        /// </summary>
        public TextBox tb_Name;
        /// <summary>
        /// Le prénom cherché
        /// </summary>
        public TextBox tb_Surname;
        /// <summary>
        /// Ne cherche que les médecins traitants
        /// </summary>
        public CheckBox cb_Medecin;
        /// <summary>
        /// Ne cherche que les homéopathes
        /// </summary>
        public CheckBox cb_Homeo;

        /// <summary>
        /// Construit les champs de recherche
        /// </summary>
        public fr_DoctorSeeker()
        {
            tb_Name = new TextBox();
            tb_Surname = new TextBox();
            cb_Medecin = new CheckBox();
            cb_Homeo = new CheckBox();
            Label lbl_Name = new Label();
            Label lbl_Surname = new Label();
            lbl_Name.Text = "Nom";
            lbl_Name.Location = new Point(3, 8);
            lbl_Surname.Text = "Prénom";
            lbl_Surname.Location = new Point(3, 36);
            tb_Name.Location = new Point(110, 5);
            tb_Name.Width = 400;
            tb_Surname.Location = new Point(110, 33);
            tb_Surname.Width = 400;
            cb_Medecin.Text = "Médecin traitant";
            cb_Medecin.Location = new Point(110, 62);
            cb_Medecin.AutoSize = true;
            cb_Homeo.Text = "Homéopathe";
            cb_Homeo.Location = new Point(280, 62);
            cb_Homeo.AutoSize = true;
            tb_Name.TextChanged += new EventHandler(Event_Changed);
            tb_Surname.TextChanged += new EventHandler(Event_Changed);
            cb_Medecin.CheckedChanged += new EventHandler(Event_Changed);
            cb_Homeo.CheckedChanged += new EventHandler(Event_Changed);
            Controls.AddRange(new Control[] { lbl_Name, tb_Name, lbl_Surname, tb_Surname, cb_Medecin, cb_Homeo });
            Text = "Recherche de médecins";
        }

        /// <summary>
        /// Evènement du changement d'un critère : relance la recherche
        /// </summary>
        private void Event_Changed(object sender, EventArgs e)
        {
            RefreshDGV();
        }

        /// <summary>
        /// Lance la recherche dans un thread, en arrêtant celle en cours
        /// </summary>
        protected override void RefreshDGV()
        {
            tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;
            if (th_Seeker != null && th_Seeker.IsAlive)
                th_Seeker.Abort();
            ThreadDoctor threadSeeker = new ThreadDoctor(tb_Name.Text, tb_Surname.Text, cb_Medecin.Checked, cb_Homeo.Checked, this);
            th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnName));
            th_Seeker.Name = "DataBase Thread";
            th_Seeker.Start();
        }

        /// <summary>
        /// Double-clic : retient le médecin de la ligne choisie
        /// </summary>
        protected override void ExecuteDoubleClick()
        {
            base.ExecuteDoubleClick();
            if (dgv_Results.SelectedRows.Count != 0)
                vDoctorManager = DoctorManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_Medecin"].Value);
        }

        /// <summary>
        /// Ajout d'un médecin, puis nouvelle recherche
        /// </summary>
        protected override void ExecuteAdd()
        {
            fr_DoctorManager frDoctorManager = new fr_DoctorManager();
            frDoctorManager.Use = Use.Add;
            frDoctorManager.Manager = new DoctorManager();
            if (frDoctorManager.ShowDialog() == DialogResult.OK)
                RefreshDGV();
        }

        /// <summary>
        /// Le médecin sélectionné
        /// </summary>
        public DoctorManager SelectedItem
        {
            get { return vDoctorManager; }
        }
    }
}
