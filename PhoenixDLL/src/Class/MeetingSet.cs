/*
 * Keeps the meeting list inherited from RootMeetingSet in step with the Rendezvous table. Each
 * change is sent to a stored procedure first, and the base class updates the in-memory list only
 * after that call succeeds. Add and Remove also change the patient's debt through PatientManager.
 * The two Fill methods clear the list and reload it, either with every meeting or with one
 * patient's meetings. Path switches both the shared Options path and this set's connection to
 * another database file, and DisplayMeetingSet formats the loaded meetings as French text lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Utils.DataBase;

using Components.Agenda.Management;
using Components.Agenda.Management.StructsEnums;
using PhoenixDLL.Class.Managers;

using Logs = Utils.Logs.Log;
using LogType = Utils.Logs.LogType;

using MeetingData = Components.Agenda.Management.StructsEnums.MeetingRow;
namespace PhoenixDLL.Class
{
    /// <summary>
    /// Classe qui contient l'ensemble des rendez-vous pour la liste patient
    /// </summary>
    public class MeetingSet : RootMeetingSet
    {
        protected string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"";
        /// <summary>
        /// The database path is read from Options when the set is built; the Path setter changes it
        /// later.
        /// </summary>
        protected OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);


        #region Modify Methods

        public override void Add(MeetingRow _Value)
        {
            try
            {
                // Parameters are bound by position, so this order must match the declaration of
                // INSERT_Rendezvous.
                SqlManager.PrepareProcedure("INSERT_Rendezvous");
                SqlManager.Parameters.Add("_IDPatient", OleDbType.Integer).Value = _Value.IDPatient;
                SqlManager.Parameters.Add("_Debut", OleDbType.Date).Value = _Value.StartDate;
                SqlManager.Parameters.Add("_Fin", OleDbType.Date).Value = _Value.EndDate;
                SqlManager.Parameters.Add("_Titre", OleDbType.Variant).Value = _Value.Title;
                SqlManager.Parameters.Add("_Msg", OleDbType.Variant).Value = _Value.Message;
                SqlManager.Parameters.Add("_ID", OleDbType.Integer).Value = _Value.IDMeeting;
                // The procedure returns the new meeting key through the ref argument, and it
                // replaces the IDMeeting that was passed in.
                object i = 0;
                SqlManager.ExecuteNonQueryProcedure(ref i);
                _Value.IDMeeting = (int)i;

                // The meeting's fee is added to the patient's debt; for example, a debt of 120 and
                // an Honoraire of 40 give UpdateDebt(160).
                PatientManager PM = PatientManager.Create(_Value.IDPatient);
                PM.UpdateDebt((int)PM.Debt + _Value.Honoraire);
                // The list only gets the meeting after the row and the debt have been written.
                base.Add(_Value);
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        public override void Remove(MeetingRow _Value)
        {
            try
            {
                SqlManager.PrepareProcedure("DELETE_RendezVous");
                SqlManager.Parameters.Add("_ID", OleDbType.Integer).Value = _Value.IDMeeting;
                // The row is deleted before the list entry, so a failed delete leaves the list
                // unchanged.
                SqlManager.ExecuteNonQueryProcedure();
                base.Remove(_Value);
                DataSet ds = new DataSet();
                // Reads the Honoraire column of the patient row; that stored fee is what gets
                // taken off the debt.
                int row = SqlManager.ExecuteSql("SELECT * FROM Patient WHERE id_patient = " + _Value.IDPatient, ref ds);
                // When the patient row is not found, the debt is not changed.
                if (row > 0)
                {
                    int fee = (int)ds.Tables[0].Rows[0]["Honoraire"];
                    PatientManager PM = PatientManager.Create(_Value.IDPatient);
                    PM.SubDebt(fee);
                    // SubDebt alone does not save; Update writes the reduced debt to the database.
                    PM.Update();
                }
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, "MeetingSet.Remove()", LogType.Error);
                // Callers get a plain Exception whose message starts with this text followed by
                // the original message.
                throw new Exception("Impossible to remove the meeting from the data base:\n" + e.Message);
            }
        }

        public override void Fill()
        {
            try
            {
                // The list is cleared first, so an exception part way through leaves only the rows
                // read so far.
                vMeetingList.Clear();
                DataSet ds = new DataSet();
                SqlManager.PrepareProcedure("SELECT_RendezVous");
                SqlManager.ExecuteSqlProcedure(ref ds);
                MeetingData md = new MeetingData();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    md.StartDate = (DateTime)dr["Debut"];
                    md.EndDate = (DateTime)dr["Fin"];
                    // NULL Titre and Message columns become empty strings, because a direct cast
                    // of DBNull to string would throw.
                    if (dr["Titre"].Equals(DBNull.Value))
                    {
                        md.Title = "";
                    }
                    else
                    {
                        md.Title = (string)dr["Titre"];
                    }
                    if (dr["Message"].Equals(DBNull.Value))
                    {
                        md.Message = "";
                    }
                    else
                    {
                        md.Message = (string)dr["Message"];
                    }
                    md.IDMeeting = (int)dr["ID_Rdv"];
                    // SELECT_RendezVous returns the patient column under the qualified name
                    // p.ID_Patient, while SELECT_RendezVousOnPatient returns plain ID_Patient.
                    md.IDPatient = (int)dr["p.ID_Patient"];
                    vMeetingList.Add(md);
                }
            }
            catch (ArgumentException e)
            {
                Logs.Instance.Write("ArgumentException: " + e.Message, this, LogType.Error);
                throw;
            }
            catch (InvalidOperationException e)
            {
                Logs.Instance.Write("InvalidOperationException: " + e.Message, this, LogType.Error);
                throw;
            }
            catch (OleDbException e)
            {
                Logs.Instance.Write("OleDbException: " + e.Message, this, LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Logs.Instance.Write("Exception: " + e.Message, this, LogType.Error);
                throw;
            }
        }

        public override void Modify(MeetingRow _Value)
        {
            try
            {
                // Came and Payed are read from the stored meeting rather than from _Value, so the
                // update writes their current database values back.
                MeetingManager M = MeetingManager.Create(_Value.IDMeeting);
                SqlManager.PrepareProcedure("UPDATE_RendezVous");
                SqlManager.Parameters.Add("_Debut", OleDbType.Date).Value = _Value.StartDate;
                SqlManager.Parameters.Add("_Fin", OleDbType.Date).Value = _Value.EndDate;
                // Here Message comes before Titre, unlike the insert, because the order must match
                // UPDATE_RendezVous.
                SqlManager.Parameters.Add("_Message", OleDbType.Variant).Value = _Value.Message;
                SqlManager.Parameters.Add("_Titre", OleDbType.Variant).Value = _Value.Title;
                SqlManager.Parameters.Add("_ID", OleDbType.Integer).Value = _Value.IDMeeting;
                SqlManager.Parameters.Add("_Came", OleDbType.Boolean).Value = M.Came;
                SqlManager.Parameters.Add("_Payed", OleDbType.Boolean).Value = M.Payed;
                SqlManager.ExecuteNonQueryProcedure();
                base.Modify(_Value);
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, "MeetingSet.Modify()", LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Loads only the meetings of the patient whose ID is _ID, using the same row mapping as
        /// Fill().
        /// </summary>
        public void Fill(int _ID)
        {
            try
            {
                vMeetingList.Clear();
                SqlManager.PrepareProcedure("SELECT_RendezVousOnPatient");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
                DataSet ds = new DataSet();
                SqlManager.ExecuteSqlProcedure(ref ds);
                MeetingData md = new MeetingData();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    md.StartDate = (DateTime)dr["Debut"];
                    md.EndDate = (DateTime)dr["Fin"];
                    if (dr["Titre"].Equals(DBNull.Value))
                    {
                        md.Title = "";
                    }
                    else
                    {
                        md.Title = (string)dr["Titre"];
                    }
                    if (dr["Message"].Equals(DBNull.Value))
                    {
                        md.Message = "";
                    }
                    else
                    {
                        md.Message = (string)dr["Message"];
                    }
                    md.IDMeeting = (int)dr["ID_Rdv"];
                    md.IDPatient = (int)dr["ID_Patient"];
                    vMeetingList.Add(md);
                }
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, "MeetingSet.Fill(int _ID)", LogType.Error);
                throw;
            }
        }
        #endregion
        #region Particular

        /// <summary>
        /// Le chemin de la base de données utilisée
        /// </summary>
        public string Path
        {
            // Read from Options on every call, so it reflects changes made elsewhere.
            get { return Options.GetInstance().Path; }
            set 
            {
                // Only an existing file is accepted; otherwise FileNotFoundException is thrown and
                // neither Options nor the connection changes.
                if (System.IO.File.Exists(value))
                {
                    Options.GetInstance().Path = value;
                    SqlManager.DbPath = value;
                }
                else
                {
                    throw new System.IO.FileNotFoundException("La base de données n'a pas été trouvée", value);
                }
            }
        }

        /// <summary>
        /// Affiche la liste complète des rendez-vous avec la date et l'heure de début/fin 
        /// </summary>
        /// <example>
        /// Exemple de visualsation dans la liste dans le panel spécifique:<br/>
        /// foreach (string data in dataSet.DisplayMeetingSet)<br/>
        /// hour.Items.Add(data);
        /// </example>
        public List<string> DisplayMeetingSet
        {
            get
            {
                // A new list is built on every read, so edits to it do not reach the meeting set.
                List<string> list = new List<string>();
                string value;
                foreach (MeetingData data in vMeetingList)
                {
                    // Each line reads like "Lundi … de 09:00 à 09:30". The long date is
                    // capitalised, and the date and times follow the current culture.
                    value = 
                        Utils.Misc.TextManager.FirstUpper(data.StartDate.ToLongDateString())
                        + " de " + data.StartDate.ToShortTimeString()
                        + " à " + data.EndDate.ToShortTimeString();
                    list.Add(value);
                }
                return list;
            }
        }

        #endregion
    }
}
