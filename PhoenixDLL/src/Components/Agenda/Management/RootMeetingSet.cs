using System.Collections.Generic;
using Components.Agenda.Management.StructsEnums;

namespace Components.Agenda.Management
{
    /// <summary>
    /// Une liste de rendez-vous, que les classes dérivées lisent et écrivent dans leur source
    /// </summary>
    public abstract class RootMeetingSet
    {
        /// <summary>
        /// Les rendez-vous
        /// </summary>
        protected List<MeetingRow> vMeetingList = new List<MeetingRow>();

        /// <summary>
        /// La liste des rendez-vous
        /// </summary>
        public List<MeetingRow> MeetingList
        {
            get { return vMeetingList; }
        }

        /// <summary>
        /// Le nombre de rendez-vous
        /// </summary>
        public int Count
        {
            get { return vMeetingList.Count; }
        }

        /// <summary>
        /// Le rendez-vous à cette place
        /// </summary>
        public MeetingRow this[int _Index]
        {
            get { return vMeetingList[_Index]; }
        }

        /// <summary>
        /// Lit les rendez-vous depuis la source
        /// </summary>
        public abstract void Fill();

        /// <summary>
        /// Ajoute un rendez-vous
        /// </summary>
        public virtual void Add(MeetingRow _Value)
        {
            vMeetingList.Add(_Value);
        }

        /// <summary>
        /// Retire le rendez-vous de même identifiant
        /// </summary>
        public virtual void Remove(MeetingRow _Value)
        {
            vMeetingList.RemoveAll(row => row.IDMeeting == _Value.IDMeeting);
        }

        /// <summary>
        /// Remplace le rendez-vous de même identifiant
        /// </summary>
        public virtual void Modify(MeetingRow _Value)
        {
            int index = vMeetingList.FindIndex(row => row.IDMeeting == _Value.IDMeeting);
            if (index > -1)
                vMeetingList[index] = _Value;
        }

        ///<summary>Trie les rendez-vous par date de début</summary>
        public void Sort()
        {
            vMeetingList.Sort((x, y) => x.StartDate.CompareTo(y.StartDate));
        }
    }
}
