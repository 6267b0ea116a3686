using System;
using Utils.Misc;

namespace Components.Agenda.Management.StructsEnums
{
    /// <summary>
    /// Un rendez-vous d'un MeetingSet
    /// </summary>
    public struct MeetingRow
    {
        public DateTime StartDate;
        public DateTime EndDate;
        public string Title;
        public string Message;
        public int IDMeeting;
        public int IDPatient;
        public int Honoraire;

        public override string ToString()
        {
            string lText = TextManager.FirstUpper(StartDate.ToLongDateString())
                + " de " + StartDate.ToShortTimeString()
                + " à " + EndDate.ToShortTimeString();
            return string.IsNullOrEmpty(Title) ? lText : lText + " : " + Title;
        }
    }
}
