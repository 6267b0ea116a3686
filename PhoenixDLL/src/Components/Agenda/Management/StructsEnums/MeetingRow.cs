using System;
using Utils.Misc;

namespace Components.Agenda.Management.StructsEnums
{
    /// <summary>
    /// Un rendez-vous d'un MeetingSet
    /// </summary>
    public struct MeetingRow
    {
        /// <summary>
        /// Début du rendez-vous
        /// </summary>
        public DateTime StartDate;
        /// <summary>
        /// Fin du rendez-vous
        /// </summary>
        public DateTime EndDate;
        /// <summary>
        /// Titre du rendez-vous
        /// </summary>
        public string Title;
        /// <summary>
        /// Message du rendez-vous
        /// </summary>
        public string Message;
        /// <summary>
        /// Identifiant du rendez-vous dans la base
        /// </summary>
        public int IDMeeting;
        /// <summary>
        /// Identifiant du patient
        /// </summary>
        public int IDPatient;
        /// <summary>
        /// Honoraire du rendez-vous
        /// </summary>
        public int Honoraire;

        /// <summary>
        /// La date, les heures et le titre du rendez-vous
        /// </summary>
        public override string ToString()
        {
            string text = TextManager.FirstUpper(StartDate.ToLongDateString())
                + " de " + StartDate.ToShortTimeString()
                + " à " + EndDate.ToShortTimeString();
            return string.IsNullOrEmpty(Title) ? text : text + " : " + Title;
        }
    }
}
