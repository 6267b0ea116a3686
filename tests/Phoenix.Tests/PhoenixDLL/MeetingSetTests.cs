/*
 * Checks that MeetingSet keeps the database and the patients' debt in step as meetings are added,
 * filled, modified and removed, and that its Path setter refuses a missing file. The Row helper
 * builds one-hour meetings in June 2025 with a fee of 40, so each meeting's effect on a debt is a
 * known amount.
 */
using System;
using System.IO;
using Components.Agenda.Management.StructsEnums;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class MeetingSetTests
    {
        /// <summary>
        /// A meeting from 14:00 to 15:00 on the given June 2025 day, with an empty message and a
        /// fee of 40.
        /// </summary>
        static MeetingRow Row(PatientManager _Patient, int _Day, string _Title)
        {
            return new MeetingRow
            {
                IDPatient = _Patient.IDPatient, StartDate = new DateTime(2025, 6, _Day, 14, 0, 0),
                EndDate = new DateTime(2025, 6, _Day, 15, 0, 0), Title = _Title, Message = "", Honoraire = 40
            };
        }

        [Fact]
        public void AddFillModifyRemove_KeepTheDatabaseAndTheDebt()
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Blanc");
            PatientManager lOther = PatientManagerTests.NewPatient("Noir");
            MeetingSet lSet = new MeetingSet();
            // Added out of date order, so that the later fill and sort show the ordering.
            lSet.Add(Row(lPatient, 12, "Second"));
            lSet.Add(Row(lPatient, 3, "Premier"));
            lSet.Add(Row(lOther, 5, "Autre"));
            // Two meetings of 40 each for Blanc are expected to make his debt 80.
            Assert.Equal(80, PatientManager.Create(lPatient.IDPatient).Debt);
            // Add is expected to give the row its database id.
            Assert.True(lSet[0].IDMeeting > 0);

            MeetingSet lAll = new MeetingSet();
            lAll.Fill();
            Assert.Equal(3, lAll.Count);
            Assert.Equal(lOther.IDPatient, lAll.MeetingList.Find(r => r.Title == "Autre").IDPatient);

            MeetingSet lMine = new MeetingSet();
            lMine.Fill(lPatient.IDPatient);
            // Fill by patient is expected to return only Blanc's meetings, in date order: June 3
            // before June 12.
            Assert.Equal(new[] { "Premier", "Second" }, lMine.MeetingList.ConvertAll(r => r.Title));
            // The display text is expected to end with " à " and the end time, 15:00 in the
            // current culture's short form.
            Assert.EndsWith(" à " + new DateTime(2025, 6, 3, 15, 0, 0).ToShortTimeString(), lMine.DisplayMeetingSet[0]);
            Assert.StartsWith(global::Utils.Misc.TextManager.FirstUpper(new DateTime(2025, 6, 3).ToLongDateString()) + " de ", lMine.DisplayMeetingSet[0]);

            MeetingRow lChanged = lMine[0];
            lChanged.Title = "Déplacé";
            lChanged.StartDate = new DateTime(2025, 6, 20, 8, 0, 0);
            // Modify is expected to update both the row in the set and the database.
            lMine.Modify(lChanged);
            Assert.Equal("Déplacé", lMine[0].Title);
            Assert.Equal("Déplacé", MeetingManager.Create(lChanged.IDMeeting).Title);
            // The modified meeting now falls on June 20, so after sorting Second (June 12) comes
            // first.
            lMine.Sort();
            Assert.Equal("Second", lMine[0].Title);

            lMine.Remove(lChanged);
            Assert.Equal(1, lMine.Count);
            // After Remove, the meeting is gone from the database and the debt drops by one fee,
            // from 80 to 40.
            Assert.Throws<Exception>(() => MeetingManager.Create(lChanged.IDMeeting));
            Assert.Equal(40, PatientManager.Create(lPatient.IDPatient).Debt);
        }

        [Fact]
        public void Path_RefusesAMissingFile()
        {
            string lPath = TestDatabase.Create();
            MeetingSet lSet = new MeetingSet();
            // The failed assignment must leave the path that TestDatabase.Create set unchanged.
            Assert.Throws<FileNotFoundException>(() => lSet.Path = lPath + ".missing");
            Assert.Equal(lPath, Options.Instance.Path);
            string lOther = TestDatabase.Create();
            // The path is reset first, so the check below shows that the setter itself changed it.
            Options.Instance.Path = lPath;
            lSet.Path = lOther;
            Assert.Equal(lOther, Options.Instance.Path);
        }
    }
}
