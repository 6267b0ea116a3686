using System;
using System.Data.OleDb;
using Utils.DataBase;
using System.Data;
using Utils.Logs;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Classe static qui permet la recherche rapide du patient en fonction de critères donnés
    /// </summary>
    public static class PatientSeeker
    {
        /// <summary>
        /// Double les guillemets d'un texte pour l'insérer dans un littéral SQL
        /// </summary>
        /// <param name="_Text">Le texte à protéger</param>
        /// <returns>Le texte protégé</returns>
        private static String EscapeText(String _Text)
        {
            return (_Text ?? "").Replace("\"", "\"\"");
        }

        /// <summary>
        /// Recherche un/des patient en fonction de son profession
        /// </summary>
        /// <param name="_Profession">Profession du patient</param>
        /// <returns>Les patients concernés</returns>
        public static DataSet SeekByProfession(String _Profession)
        {
            // résultat final
            DataSet vDataSet;

            try
            {
                // création de l'objet
                OleDbSql vDbSql = new OleDbSql(Options.Instance.Path);

                // récupération des résultats de la requête
                vDataSet = new DataSet();
                vDbSql.SqlQuery = "SELECT * FROM Patient WHERE Profession LIKE \"" + EscapeText(_Profession) + "\";";
                vDbSql.ExecuteSql(ref vDataSet);
            }
            catch (OleDbException oleDb)
            {
                Log.Instance.Write(oleDb, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            // l'exception si l'objet est null
            catch (InvalidOperationException ioe)
            {
                Log.Instance.Write(ioe, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e, typeof(PatientSeeker), LogType.Error);
                throw;
            }

            // retour en cas de trouvé
            return vDataSet;
        }

        /// <summary>
        /// Recherche un/des patient en fonction de sa date de naissance
        /// </summary>
        /// <param name="_DateOfBirth">Date de naissance</param>
        /// <returns>Les patients concernés</returns>
        public static DataSet SeekByDateOfBirth(DateTime _DateOfBirth)
        {
            try
            {
                string vTmpDateNaissance = _DateOfBirth.Year + "/" + _DateOfBirth.Month.ToString("00") + "/" + _DateOfBirth.Day.ToString("00");
                OleDbSql vDbSql = new OleDbSql(Options.Instance.Path);
                DataSet vDataSet = new DataSet();
                vDbSql.SqlQuery = "SELECT * FROM Patient WHERE DateNaissance = FORMAT(\"" + vTmpDateNaissance + "\",\"yyyy/mm/dd\");";

                vDbSql.ExecuteSql(ref vDataSet);

                return vDataSet;
            }
            catch (OleDbException oleDb)
            {
                Log.Instance.Write(oleDb, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            // l'exception si l'objet est null
            catch (InvalidOperationException ioe)
            {
                Log.Instance.Write(ioe, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e, typeof(PatientSeeker), LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Recherche un/des patient en fonction de sa derniere date modification
        /// </summary>
        /// <param name="_LastUpdate">Derniere date de modification</param>
        /// <returns>Les patients concernés</returns>
        public static DataSet SeekByLastUpdate(DateTime _LastUpdate)
        {
            try
            {
                string vTmpDateNaissance = _LastUpdate.Year + "/" + _LastUpdate.Month.ToString("00") + "/" + _LastUpdate.Day.ToString("00");
                OleDbSql vDbSql = new OleDbSql(Options.Instance.Path);
                DataSet vDataSet = new DataSet();
                vDbSql.SqlQuery = "SELECT * FROM Patient WHERE Derniere_MAJ = FORMAT(\"" + vTmpDateNaissance + "\",\"yyyy/mm/dd\");";

                vDbSql.ExecuteSql(ref vDataSet);

                return vDataSet;
            }
            catch (OleDbException oleDb)
            {
                Log.Instance.Write(oleDb, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            // l'exception si l'objet est null
            catch (InvalidOperationException ioe)
            {
                Log.Instance.Write(ioe, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e, typeof(PatientSeeker), LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Recherche un/des patient en fonction de son code postal
        /// </summary>
        /// <param name="_ZipCode">Le code postal du patient</param>
        /// <returns>Les patients concernés</returns>
        public static DataSet SeekByZipCode(String _ZipCode)
        {
            // résultat final
            DataSet vDataSet;

            try
            {
                // création de l'objet
                OleDbSql vDbSql = new OleDbSql(Options.Instance.Path);

                // récupération des résultats de la requête
                vDataSet = new DataSet();
                vDbSql.SqlQuery = "SELECT * FROM Patient WHERE Code_Postal LIKE \"" + EscapeText(_ZipCode) + "\";";
                vDbSql.ExecuteSql(ref vDataSet);
            }
            catch (OleDbException oleDb)
            {
                Log.Instance.Write(oleDb, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            // l'exception si l'objet est null
            catch (InvalidOperationException ioe)
            {
                Log.Instance.Write(ioe, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e, typeof(PatientSeeker), LogType.Error);
                throw;
            }

            // retour en cas de trouvé
            return vDataSet;
        }

        /// <summary>
        /// Recherche un/des patient en fonction de son lieu de naissance
        /// </summary>
        /// <param name="_BirthPlace">Le lieu de naissance</param>
        /// <returns>Les patients concernés</returns>
        public static DataSet SeekByPlaceOfBirth(String _BirthPlace)
        {
            // résultat final
            DataSet vDataSet;

            try
            {
                // création de l'objet
                OleDbSql vDbSql = new OleDbSql(Options.Instance.Path);

                // récupération des résultats de la requête
                vDataSet = new DataSet();
                vDbSql.SqlQuery = "SELECT * FROM Patient WHERE Lieu_Naissance LIKE \"" + EscapeText(_BirthPlace) + "\";";
                vDbSql.ExecuteSql(ref vDataSet);
            }
            catch (OleDbException oleDb)
            {
                Log.Instance.Write(oleDb, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            // l'exception si l'objet est null
            catch (InvalidOperationException ioe)
            {
                Log.Instance.Write(ioe, typeof(PatientSeeker), LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e, typeof(PatientSeeker), LogType.Error);
                throw;
            }

            // retour en cas de trouvé
            return vDataSet;
        }
    }
}
