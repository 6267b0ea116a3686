using Microsoft.Win32;
using System;
using Logs = Utils.Logs.Log;
using LogType = Utils.Logs.LogType;
using Paths = Utils.Misc.ApplicationPath;
namespace PhoenixDLL.Class
{
    /// <summary>
    /// Classe statique qui gère toutes les procédures liées aux registres propres au logicel Phoenix.
    /// </summary>
    public static class RegistryManager
    {
        /// <summary>
        /// Le chemin principal de l'endroit où doit se trouver les clef nécessaire à l'application
        /// </summary>
        private static readonly string RegistryPath = @"Software\Phoenix\";
        /// <summary>
        /// La clef principale où doivent se trouver toutes les sous-clef qui contiennent les info importante sur le programme
        /// </summary>
        private static RegistryKey RKey = Registry.CurrentUser.OpenSubKey(RegistryPath, true);
        #region Procédures Privés
        #region SET

        /// <summary>
        /// Initialise la sous-clef "Path" pour indiquer le chemin complet où se trouve le programme
        /// </summary>
        private static void ResetPath()
        {
            RKey = Registry.CurrentUser.CreateSubKey(RegistryPath);
            RKey.SetValue("Path", Paths.CommandPath);
        }
        /// <summary>
        /// Initialise la sous-clef "DataBase" pour indiquer le chemin complet de l'endroit où se trouve la base de donnée
        /// </summary>
        private static void ResetDataBase()
        {
            try
            {
                RKey = Registry.CurrentUser.CreateSubKey(RegistryPath);
                string PathToDataBase = Options.Instance.Path;
                RKey.SetValue("DataBase", PathToDataBase);
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, typeof(RegistryManager), LogType.Error);
                throw;
            }
        }
        /// <summary>
        /// Initialise la sous-clef "Options" qui indique la ou se trouve les options
        /// </summary>
        private static void ResetOptions()
        {
            RKey.SetValue("Options", Path + "\\Options.srz");
        }

        #endregion
        #endregion
        #region Procédures publics

        /// <summary>
        /// Procédure principale qui doit initialiser toutes les clefs importantes pour le logiciel
        /// </summary>
        public static void ProcessRegistry()
        {
            #region Appel des procédures de set
            ResetPath();
            ResetDataBase();
            ResetOptions();
            #endregion
        }

        #endregion
        #region GET

        /// <summary>
        /// Affiche le chemin complet du fichier de base de donnée propre au logiciel Phoenix
        /// </summary>
        public static string DataBase
        {
            get { return Options.Instance.Path; }
        }

        /// <summary>
        /// Retourne le chemin principal du programme Phoenix
        /// </summary>
        public static string Path
        {
            get
            {
                try
                {
                    return (string)RKey.GetValue("Path");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Retourne le chemin d'accés du fichier d'option
        /// </summary>
        public static string Option
        {
            get
            {
                RegistryKey RootKey = Registry.CurrentUser;//NOTE: Clef racine
                RegistryKey OpenedKey = RootKey.OpenSubKey(RegistryPath, true);
                if (OpenedKey == null)
                {
                    OpenedKey = Registry.CurrentUser.CreateSubKey(RegistryPath);//NOTE: On se place dans la clef racine du logiciel Phoenix
                    string OptionKey = Paths.CommandPath + "\\Options.srz";
                    OpenedKey.SetValue("Options", Paths.CommandPath + "\\Options.srz");//NOTE: Setter pour l'option
                    //NOTE: On set les autres valeur par defaut pour que les données du logiciel ne soit pas corompu
                    ResetDataBase();
                    ResetPath();
                    return OptionKey;
                }
                string Key = (string)OpenedKey.GetValue("Options");//NOTE: On recupere la valeur
                if (Key == null)
                {
                    OpenedKey.SetValue("Options", Paths.CommandPath + "\\Options.srz");//NOTE: On set la valeur par defaut 
                    Key = Paths.CommandPath + "\\Options.srz";
                }
                return Key;//NOTE: On retourne la valaur courante

            }
        }

        #endregion
    }
}
