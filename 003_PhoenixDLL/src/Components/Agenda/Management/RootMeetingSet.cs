using System.Collections.Generic;
using Components.Agenda.Management.StructsEnums;

namespace Components.Agenda.Management
{
    /// <summary>
    /// Une liste de rendez-vous, que les classes dérivées lisent et écrivent dans leur source
    /// </summary>
    public abstract class RootMeetingSet
    {
        protected List<MeetingRow> vMeetingList = new List<MeetingRow>();

        public List<MeetingRow> MeetingList
        {
            get { return vMeetingList; }
        }

        public int Count
        {
            get { return vMeetingList.Count; }
        }

        public MeetingRow this[int _Index]
        {
            get { return vMeetingList[_Index]; }
        }

        public abstract void Fill();

        public virtual void Add(MeetingRow _Value)
        {
            vMeetingList.Add(_Value);
        }

        public virtual void Remove(MeetingRow _Value)
        {
            vMeetingList.RemoveAll(lRow => lRow.IDMeeting == _Value.IDMeeting);
        }

        public virtual void Modify(MeetingRow _Value)
        {
            int lIndex = vMeetingList.FindIndex(lRow => lRow.IDMeeting == _Value.IDMeeting);
            if (lIndex > -1)
                vMeetingList[lIndex] = _Value;
        }

        ///<summary>Trie les rendez-vous par date de début</summary>
        public void Sort()
        {
            vMeetingList.Sort((x, y) => x.StartDate.CompareTo(y.StartDate));
        }
    }
}
