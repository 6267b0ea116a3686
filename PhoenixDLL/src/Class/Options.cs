using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Utils.Misc;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Les options du logiciel Phoenix. Elles sont enregistrées dans le fichier que donne
    /// RegistryManager.Option, sous la forme d'un SavedOptions.
    /// </summary>
    public class Options
    {
        ///<summary>L'instance unique</summary>
        private static Options refOptions;
        ///<summary>Verrou de la création de l'instance</summary>
        private static readonly object vLock = new object();

        ///<summary>Seule Instance crée les options</summary>
        protected Options()
        {
        }

        /// <summary>
        /// L'instance unique, lue dans son fichier à la première demande
        /// </summary>
        public static Options Instance
        {
            get
            {
                lock (vLock)
                {
                    if (refOptions == null)
                    {
                        // L'instance existe avant la lecture : RegistryManager.Option peut lire
                        // Options.Instance.Path sans revenir ici.
                        refOptions = new Options();
                        refOptions.Load();
                    }
                    return refOptions;
                }
            }
        }

        ///<summary>L'instance unique (comme Instance)</summary>
        public static Options GetInstance()
        {
            return Instance;
        }

        ///<summary>Relit les options depuis leur fichier, s'il existe</summary>
        public void Load()
        {
            string file = RegistryManager.Option;
            if (!File.Exists(file))
                return;
            using (FileStream stream = File.OpenRead(file))
            {
                ((SavedOptions)new BinaryFormatter().Deserialize(stream)).Undo();
            }
        }

        ///<summary>Enregistre les options actuelles dans leur fichier</summary>
        public void Save()
        {
            using (FileStream stream = File.Create(RegistryManager.Option))
            {
                new BinaryFormatter().Serialize(stream, new SavedOptions());
            }
        }

        public string AdditionnalTitle1 { get; set; } = "";
        public string AdditionnalTitle2 { get; set; } = "";
        public string AdditionnalTitle3 { get; set; } = "";
        public string AdditionnalTitle4 { get; set; } = "";
        public Color DaysBackColor { get; set; } = Color.White;
        public Color DaysBorderColor { get; set; } = Color.Gray;
        public Color DaysNonInMonthColor { get; set; } = Color.LightGray;
        public Color DaysTextColor { get; set; } = Color.Black;
        public Font DaysTextFont { get; set; } = SystemFonts.DefaultFont;
        public Color FirstMeetingFadeColor { get; set; } = Color.LightBlue;
        public Font FontPrescriptionHeader { get; set; } = SystemFonts.DefaultFont;
        public Color HeaderBackColor { get; set; } = Color.SteelBlue;
        public Color HeaderDayBackColor { get; set; } = Color.LightSteelBlue;
        public Color HeaderDayTextColor { get; set; } = Color.Black;
        public Font HeaderDayTextFont { get; set; } = SystemFonts.DefaultFont;
        public Color HeaderTextColor { get; set; } = Color.White;
        public Font HeaderTextFont { get; set; } = SystemFonts.DefaultFont;
        public bool IsFirstInstance { get; set; } = true;
        public bool IsVisible1 { get; set; }
        public bool IsVisible2 { get; set; }
        public bool IsVisible3 { get; set; }
        public bool IsVisible4 { get; set; }
        public Color MeetingTextColor { get; set; } = Color.Black;
        public Font MeetingTextFont { get; set; } = SystemFonts.DefaultFont;
        public Color NonMeetingBackColor { get; set; } = Color.WhiteSmoke;
        public PataMenu PataMenu { get; set; } = new PataMenu();
        public PegaMenu PegaMenu { get; set; } = new PegaMenu();

        ///<summary>Le fichier de la base de données</summary>
        public string Path { get; set; } = System.IO.Path.Combine(ApplicationPath.CommandPath, "Phoenix.mdb");

        ///<summary>Nul tant qu'aucune imprimante n'est choisie : les réglages d'imprimante de Mono ne
        /// se sérialisent pas</summary>
        public PrinterSettings PrinterSettingsPrescritions { get; set; }
        public PrinterSettings PrinterSettingsMeetings { get; set; } = new PrinterSettings();
        public string PrintPrescriptionHeader { get; set; } = "";
        public Color SecondMeetingFadeColor { get; set; } = Color.LightGreen;
        public string SMTPPassword { get; set; } = "";
        public int SMTPPort { get; set; } = 25;
        public string SMTPServer { get; set; } = "";
        public Color TodayBackColor { get; set; } = Color.LightYellow;
        public bool OptionsMenuVisible { get; set; } = true;

        ///<summary>Faux pendant que SavedOptions remet des valeurs</summary>
        public bool IsEventable { get; set; } = true;
    }
}
