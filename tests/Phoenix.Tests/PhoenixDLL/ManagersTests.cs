using System;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class ManagersTests
    {
        [Fact]
        public void Doctor_AddCreateUpdateDelete()
        {
            TestDatabase.Create();
            DoctorManager lDoctor = new DoctorManager { Nom = "Bernard", Prenom = "Luc", Ville = "Lyon", IsHomeo = true };
            lDoctor.Add();
            DoctorManager lBack = DoctorManager.Create(lDoctor.ID);
            Assert.False(lBack.Empty);
            Assert.Equal("BERNARD", lBack.Nom);
            Assert.True(lBack.IsHomeo);
            Assert.False(lBack.IsMedecin);
            lBack.Fax = "0102";
            lBack.IsMedecin = true;
            lBack.Update();
            Assert.True(DoctorManager.Create(lDoctor.ID).IsMedecin);
            Assert.Equal("0102", DoctorManager.Create(lDoctor.ID).Fax);
            lBack.Delete();
            Assert.True(DoctorManager.Create(lDoctor.ID).Empty);
        }

        [Fact]
        public void DrugsAndTypes_AddCreateUpdateDelete()
        {
            TestDatabase.Create();
            DrugsTypeManager lType = new DrugsTypeManager { Type = "Granules", Remark = "Sous la langue" };
            lType.Add();
            Assert.Equal("Sous la langue", DrugsTypeManager.Create(lType.ID).Remark);
            lType.Type = "Gouttes";
            lType.Update();
            Assert.Equal("Gouttes", DrugsTypeManager.Create(lType.ID).Type);

            DrugsManager lDrug = new DrugsManager { Name = "Arnica", DrugsType = lType };
            lDrug.Add();
            Assert.Equal("Arnica", DrugsManager.Create(lDrug.ID).Name);
            lDrug.Remark = "5CH";
            lDrug.Update();
            Assert.Equal("5CH", DrugsManager.Create(lDrug.ID).Remark);
            Assert.Equal(lType.ID, Convert.ToInt32(TestDatabase.Scalar("SELECT id_Type FROM Medicament WHERE id_Medicament = " + lDrug.ID)));
            lDrug.Delete();
            Assert.True(DrugsManager.Create(lDrug.ID).Empty);
            lType.Delete();
            Assert.True(DrugsTypeManager.Create(lType.ID).Empty);
        }

        [Fact]
        public void MutuelleAndReputation_AddCreateUpdateDelete()
        {
            TestDatabase.Create();
            MutuelleManager lMutuelle = new MutuelleManager { Type = "MAAF" };
            lMutuelle.Add();
            lMutuelle.Type = "MACIF";
            lMutuelle.Update();
            Assert.Equal("MACIF", MutuelleManager.Create(lMutuelle.ID).Type);
            lMutuelle.Delete();
            Assert.True(MutuelleManager.Create(lMutuelle.ID).Empty);

            ReputationManager lReputation = new ReputationManager { Label = "Ponctuel" };
            lReputation.Add();
            lReputation.Label = "Toujours en retard";
            lReputation.Update();
            Assert.Equal("Toujours en retard", ReputationManager.Create(lReputation.ID).Label);
            lReputation.Delete();
            Assert.True(ReputationManager.Create(lReputation.ID).Empty);
        }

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
            Assert.True(PrescriptionManager.Create(lPrescription.IDPrescription).Empty);
        }

        [Fact]
        public void Meeting_AddCreateUpdateDelete()
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Roux");
            MeetingManager lMeeting = new MeetingManager
            {
                Patient = lPatient, Start = new DateTime(2025, 3, 4, 9, 0, 0), End = new DateTime(2025, 3, 4, 10, 0, 0), Title = "Bilan"
            };
            lMeeting.Add();
            int lID = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(id_Rdv) FROM RendezVous"));
            MeetingManager lBack = MeetingManager.Create(lID);
            Assert.Equal("ROUX", lBack.Patient.FamillyName);
            Assert.Equal(new DateTime(2025, 3, 4, 10, 0, 0), lBack.End);
            lBack.Came = true;
            lBack.Message = "Venu";
            lBack.Update();
            PartialMeetingManager lPartial = PartialMeetingManager.Create(lID);
            Assert.True(lPartial.Came);
            Assert.False(lPartial.Payed);
            Assert.Equal("Venu", lPartial.Message);
            lPartial.Delete();
            Assert.Throws<Exception>(() => MeetingManager.Create(lID));
        }
    }
}
