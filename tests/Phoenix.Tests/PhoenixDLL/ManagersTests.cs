/*
 * Runs a prescription through add, reload, update and delete on a fresh database, with a
 * NewPatient patient and a newly added drug. ToString is expected to name the drug, the patient as
 * "Surname NAME" and the short date of the current culture. After the delete, Create is expected
 * to return an empty manager rather than throw.
 */
using System;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class ManagersTests
    {
        [Fact]
        public void Prescription_AddCreateUpdateDelete()
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Petit");
            DrugsManager lDrug = new DrugsManager { Name = "Belladonna" };
            lDrug.Add();
            PrescriptionManager lPrescription = new PrescriptionManager
            {
                PatientManager = lPatient, DrugsManager = lDrug, Remark = "Matin", Date = new DateTime(2024, 1, 2)
            };
            lPrescription.Add();
            PrescriptionManager lBack = PrescriptionManager.Create(lPrescription.IDPrescription);
            Assert.False(lBack.Empty);
            Assert.Equal("Belladonna", lBack.DrugsManager.Name);
            Assert.Equal("Prescription de Belladonna pour Paul PETIT le " + new DateTime(2024, 1, 2).ToShortDateString(), lBack.ToString());
            lBack.Remark = "Soir";
            lBack.Update();
            Assert.Equal("Soir", PrescriptionManager.Create(lPrescription.IDPrescription).Remark);
            lBack.Delete();
            // Contrast MeetingManager.Create in MeetingSetTests, which is expected to throw for a
            // deleted meeting.
            Assert.True(PrescriptionManager.Create(lPrescription.IDPrescription).Empty);
        }
    }
}
