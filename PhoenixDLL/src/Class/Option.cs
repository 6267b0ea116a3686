/*
 * Keeps a snapshot of the settings held by the Options singleton, so they can be written to a file
 * and put back later. Building a SavedOptions copies the singleton's current values through Save.
 * Options.Save serializes such a snapshot with BinaryFormatter, and Options.Load deserializes one
 * and calls Undo to push its fields back onto Options.Instance. Undo holds IsEventable false while
 * it writes and sets it true at the end, and the finalizer also sets it true. PataMenu and
 * PegaMenu travel inside the snapshot, so they are marked serializable too.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using System.Drawing.Printing;
using PhoenixDLL.GUI;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// BinaryFormatter needs this attribute on the class and on every class it reaches through
    /// fields. A deserialized instance is built without running the constructor, so it carries the
    /// file's values rather than a fresh copy of Options.Instance.
    /// </summary>
    [Serializable()]
    public class SavedOptions
    {

        #region variable

        /// <summary>
        /// Each field holds the value of the Options property with the same name minus the leading
        /// v. Save or deserialization writes them, and Undo reads them back.
        /// </summary>
        private string vAdditionnalTitle1;
        private string vAdditionnalTitle2;
        private string vAdditionnalTitle3;
        private string vAdditionnalTitle4;
        private Color vDaysBackColor;
        private Color vDaysBorderColor;
        private Color vDaysNonInMonthColor;
        private Color vDaysTextColor;
        private Font vDaysTextFont;

        private Color vFirstMeetingFadeColor;
        private Font vFontPrescriptionHeader;
        private Color vHeaderBackColor;
        private Color vHeaderDayBackColor;
        private Color vHeaderDayTextColor;
        private Font vHeaderDayTextFont;
        private Color vHeaderTextColor;
        private Font vHeaderTextFont;
        private bool vIsFirstInstance;
        private bool vIsVisible1;
        private bool vIsVisible2;
        private bool vIsVisible3;
        private bool vIsVisible4;
        private Color vMeetingTextColor;
        private Font vMeetingTextFont;
        private Color vNonMeetingBackColor;
        /// <summary>
        /// The Font, PataMenu, PegaMenu and PrinterSettings fields hold a reference to the same
        /// object Options holds. Undo therefore restores them only when the Options property was
        /// set to another object; changes made inside the shared object show on both sides.
        /// </summary>
        private PataMenu vPataMenu;
        private string vPath;
        private PegaMenu vPegaMenu;
        private PrinterSettings vPrinterSettingsPrescritions;
        private string vPrintPrescriptionHeader;
        private Color vSecondMeetingFadeColor;
        private string vSMTPPassword;
        private int vSMTPPort;
        private string vSMTPServer;
        private Color vTodayBackColor;
        #endregion

        /// <summary>
        /// Taking the snapshot at construction makes new SavedOptions() already a copy of the
        /// current settings, which Options.Save relies on before serializing.
        /// </summary>
        public SavedOptions()
        {
            Save();
        }

        /// <summary>
        /// Runs on the finalizer thread when the garbage collector collects the snapshot, so
        /// IsEventable becomes true again at an unspecified time, whether or not Undo was called.
        /// </summary>
        ~SavedOptions()
        {
            Options.Instance.IsEventable = true;
        }

        ///<summary>Cette fonction permet de sauvegarder les options actuelles</summary>
        public void Save()
        {
            // Each read goes through Options.Instance, which on first use creates and loads the
            // singleton, so this copy sees the loaded values. Example: with SMTPPort at 25, Save
            // stores 25; if the port is then set to 587, Undo puts 25 back.
            this.vAdditionnalTitle1 = Options.Instance.AdditionnalTitle1;
            this.vAdditionnalTitle2 = Options.Instance.AdditionnalTitle2;
            this.vAdditionnalTitle3 = Options.Instance.AdditionnalTitle3;
            this.vAdditionnalTitle4 = Options.Instance.AdditionnalTitle4;
            this.vDaysBackColor = Options.Instance.DaysBackColor;
            this.vDaysBorderColor = Options.Instance.DaysBorderColor;
            this.vDaysNonInMonthColor = Options.Instance.DaysNonInMonthColor;
            this.vDaysTextColor = Options.Instance.DaysTextColor;
            this.vDaysTextFont = Options.Instance.DaysTextFont;
            this.vFirstMeetingFadeColor = Options.Instance.FirstMeetingFadeColor;
            this.vFontPrescriptionHeader = Options.Instance.FontPrescriptionHeader;
            this.vHeaderBackColor = Options.Instance.HeaderBackColor;
            this.vHeaderDayBackColor = Options.Instance.HeaderDayBackColor;
            this.vHeaderDayTextColor = Options.Instance.HeaderDayTextColor;
            this.vHeaderDayTextFont = Options.Instance.HeaderDayTextFont;
            this.vHeaderTextColor = Options.Instance.HeaderTextColor;
            this.vHeaderTextFont = Options.Instance.HeaderTextFont;
            this.vIsFirstInstance = Options.Instance.IsFirstInstance;
            this.vIsVisible1 = Options.Instance.IsVisible1;
            this.vIsVisible2 = Options.Instance.IsVisible2;
            this.vIsVisible3 = Options.Instance.IsVisible3;
            this.vIsVisible4 = Options.Instance.IsVisible4;
            this.vMeetingTextColor = Options.Instance.MeetingTextColor;
            this.vMeetingTextFont = Options.Instance.MeetingTextFont;
            this.vNonMeetingBackColor = Options.Instance.NonMeetingBackColor;
            this.vPataMenu = Options.Instance.PataMenu;
            this.vPath = Options.Instance.Path;
            this.vPegaMenu = Options.Instance.PegaMenu;
            this.vPrinterSettingsPrescritions = Options.Instance.PrinterSettingsPrescritions;
            this.vPrintPrescriptionHeader = Options.Instance.PrintPrescriptionHeader;
            this.vSecondMeetingFadeColor = Options.Instance.SecondMeetingFadeColor;
            this.vSMTPPassword = Options.Instance.SMTPPassword;
            this.vSMTPPort = Options.Instance.SMTPPort;
            this.vSMTPServer = Options.Instance.SMTPServer;
            this.vTodayBackColor = Options.Instance.TodayBackColor;
        }

        ///<summary>Cette fonction permet de revenir aux options préalablement sauvegardé</summary>
        public void Undo()
        {
            // Set false before the first assignment so all 35 writes below happen while it is
            // false.
            Options.Instance.IsEventable = false;

            Options.Instance.AdditionnalTitle1 = this.vAdditionnalTitle1;
            Options.Instance.AdditionnalTitle2 = this.vAdditionnalTitle2;
            Options.Instance.AdditionnalTitle3 = this.vAdditionnalTitle3;
            Options.Instance.AdditionnalTitle4 = this.vAdditionnalTitle4;
            Options.Instance.DaysBackColor = this.vDaysBackColor;
            Options.Instance.DaysBorderColor = this.vDaysBorderColor;
            Options.Instance.DaysNonInMonthColor = this.vDaysNonInMonthColor;
            Options.Instance.DaysTextColor = this.vDaysTextColor;
            Options.Instance.DaysTextFont = this.vDaysTextFont;
            Options.Instance.FirstMeetingFadeColor = this.vFirstMeetingFadeColor;
            Options.Instance.FontPrescriptionHeader = this.vFontPrescriptionHeader;
            Options.Instance.HeaderBackColor = this.vHeaderBackColor;
            Options.Instance.HeaderDayBackColor = this.vHeaderDayBackColor;
            Options.Instance.HeaderDayTextColor = this.vHeaderDayTextColor;
            Options.Instance.HeaderDayTextFont = this.vHeaderDayTextFont;
            Options.Instance.HeaderTextColor = this.vHeaderTextColor;
            Options.Instance.HeaderTextFont = this.vHeaderTextFont;
            Options.Instance.IsFirstInstance = this.vIsFirstInstance;
            Options.Instance.IsVisible1 = this.vIsVisible1;
            Options.Instance.IsVisible2 = this.vIsVisible2;
            Options.Instance.IsVisible3 = this.vIsVisible3;
            Options.Instance.IsVisible4 = this.vIsVisible4;
            Options.Instance.MeetingTextColor = this.vMeetingTextColor;
            Options.Instance.MeetingTextFont = this.vMeetingTextFont;
            Options.Instance.NonMeetingBackColor = this.vNonMeetingBackColor;
            Options.Instance.PataMenu = this.vPataMenu;
            Options.Instance.Path = this.vPath;
            Options.Instance.PegaMenu = this.vPegaMenu;
            Options.Instance.PrinterSettingsPrescritions = this.vPrinterSettingsPrescritions;
            Options.Instance.PrintPrescriptionHeader = this.vPrintPrescriptionHeader;
            Options.Instance.SecondMeetingFadeColor = this.vSecondMeetingFadeColor;
            Options.Instance.SMTPPassword = this.vSMTPPassword;
            Options.Instance.SMTPPort = this.vSMTPPort;
            Options.Instance.SMTPServer = this.vSMTPServer;
            Options.Instance.TodayBackColor = this.vTodayBackColor;

            // Reached only when every assignment above succeeded; it ends the window opened at the
            // top of Undo.
            Options.Instance.IsEventable = true;
        }
        
       

    }

    /// <summary>
    /// Needs the attribute because SavedOptions stores a PataMenu in a field; its public bool and
    /// Point fields, both serializable types, are what BinaryFormatter writes.
    /// </summary>
    [Serializable()]
    public class PataMenu
    {
        public bool GeneralVisible;
        public Point GeneralLocation;

        public bool PageStyleVisible;
        public Point PageStyleLocation;

        public bool SeekCancelVisible;
        public Point SeekCancelLocation;

    }

    /// <summary>
    /// Marked serializable for the same reason as PataMenu: a SavedOptions field reaches it during
    /// serialization.
    /// </summary>
    [Serializable()]
    public class PegaMenu
    {
        public bool ManagmentVisible;
        public Point ManagmentLocation;

    }
}
