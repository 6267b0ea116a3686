/*
 * Maps one row of the Reputation table, an id and a label, to an object that a property grid can
 * edit. Add first counts rows with the same label, ignoring case, and asks the user through a
 * Yes/No box before inserting a duplicate. The insert procedure returns the new id, which is
 * stored in ID. Update and Delete act on the row matching ID, and Create reads that row into a new
 * instance marked non-empty.
 */
using System;
using Utils.DataBase;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Design;

namespace PhoenixDLL.Class.Managers
{

    public class ReputationManager : Interface.IManager<ReputationManager>
    {

        #region Champs

        /// <summary>
        /// vID defaults to 0 here, unlike the -1 used for prescription ids.
        /// </summary>
        private int vID;
        private string vLabel = "";
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        private bool vEmpty = true;

        #endregion

        #region Constructeur

        public ReputationManager()
        {
        }

        /// <summary>
        /// This constructor sets the values but leaves vEmpty true, so Empty still reports true.
        /// </summary>
        public ReputationManager(int _ID, string _Label)
        {
            this.vID = _ID;
            this.vLabel = _Label;

        }

        #endregion

        #region Methodes départagé

        public override string ToString()
        {
            return this.Label;
        }

        /// <summary>
        /// The conversion is explicit, so callers must write a (string) cast.
        /// </summary>
        public static explicit operator string(ReputationManager _Reputation)
        {
            return _Reputation.ToString();
        }

        #endregion

        #region Methodes personalisées public

        public virtual void Add()
        {

            //Avertissement pour le doublon de NOM
            string request = "SELECT COUNT(*) FROM Reputation WHERE UCASE(Label) LIKE \"" + Label.ToUpper().Replace("\"", "\"\"") + "\"";
            // The cast needs the count back as a boxed int.
            int Count = (int)SqlManager.ExecuteScalar(request);
            if (Count > 0)
            {
                DialogResult Answer = MessageBox.Show("Une réputation avec le même nom existe. Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Answering No returns without inserting and leaves ID unchanged; Yes goes on to
                // insert the duplicate.
                if (DialogResult.No == Answer)
                    return;
            }

            SqlManager.PrepareProcedure("INSERT_Reputation");
            this.SqlManager.Parameters.Add("[_Txt]", OleDbType.Variant).Value = this.vLabel;
            try
            {
                object ExecutionResult = new object();
                SqlManager.ExecuteNonQueryProcedure(ref ExecutionResult);

                // The key returned by the procedure becomes ID, so a later Update or Delete
                // targets the new row.
                this.ID = (int)ExecutionResult;
            }
            catch (Exception E)
            {
                Utils.Logs.Log.Instance.Write(E.Message, this, Utils.Logs.LogType.Error);
                throw;
            }
        }

        public virtual void Update()
        {
            // _Txt is added before _ID, and that order is kept here.
            this.SqlManager.PrepareProcedure("Update_Reputation");
            this.SqlManager.Parameters.Add("[_Txt]", OleDbType.Variant).Value = this.Label;
            this.SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.ID;
            try
            {
                this.SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception E)
            {
                Utils.Logs.Log.Instance.Write(E.Message, this, Utils.Logs.LogType.Error);
                throw;
            }
        }

        public void Delete()
        {
            try
            {

                // Deletes by ID with direct SQL rather than a procedure; the catch only rethrows,
                // with no logging.
                SqlManager.ExecuteNonQuery("DELETE * FROM Reputation WHERE id_Reputation = " + ID);

            }
            catch (Exception)
            {
                throw;
            }
        }

        public ReputationManager Create()
        {
            try
            {
                ReputationManager Reputation;
                DataSet Data = new DataSet();
                string request = "SELECT * FROM Reputation WHERE id_Reputation = " + this.vID + ";";
                int nbr = SqlManager.ExecuteSql(request, ref Data);
                // Only the first returned row is read.
                if (nbr > 0)
                {
                    Reputation = new ReputationManager();
                    Reputation.vEmpty = false;
                    Reputation.ID = (int)Data.Tables[0].Rows[0]["id_reputation"];
                    Reputation.Label = ((string)Data.Tables[0].Rows[0]["Label"]);

                    return Reputation;
                }
                else
                {
                    // A missing row gives a new empty instance whose ID is 0, not the id that was
                    // asked for.
                    return new ReputationManager();
                }

            }
            catch (SystemException)
            {
                throw;
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Sets only ID on a temporary instance and delegates, so the result is either a loaded
        /// copy or an empty one.
        /// </summary>
        public static ReputationManager Create(int _ID)
        {
            ReputationManager Reputation = new ReputationManager();
            Reputation.ID = _ID;
            return Reputation.Create();

        }

        #endregion

        #region Description des attributs

        [Browsable(false)]
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        [Description("Nom de la réputation"), DisplayName("Nom de la réputation"), Category("Réputation")]
        public string Label
        {
            get { return vLabel; }
            set { vLabel = value; }
        }

        [Browsable(false)]
        public bool Empty
        {
            get
            {
                return vEmpty;
            }
        }


        #endregion

    }

}
