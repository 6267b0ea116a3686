/*
 * Covers PatientManager's database round trip: add, reload with linked records, field and link
 * updates, copy and delete. It also covers the in-memory rules for debt and birth date. NewPatient
 * is shared by the other test classes and builds a complete patient whose linked records all carry
 * the given name, so each patient's links can be told apart.
 */
using System;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class PatientManagerTests
    {
        /// <summary>
        /// A patient with a doctor, a homeopath, a reputation and a mutuelle, added through the
        /// managers
        /// </summary>
        internal static PatientManager NewPatient(string _Name)
        {
            // Each call adds its own mutuelle, reputation, doctor and homeopath, so two patients
            // never share a link unless a test makes them.
            MutuelleManager lMutuelle = new MutuelleManager { Type = "Mutuelle de " + _Name };
            lMutuelle.Add();
            ReputationManager lReputation = new ReputationManager { Label = "Réputation de " + _Name };
            lReputation.Add();
            // The doctor is flagged as a general practitioner and the homeopath as a homeopath,
            // which AddThenCreate checks after reloading.
            DoctorManager lDoctor = new DoctorManager { Nom = "Docteur " + _Name, Prenom = "Jean", IsMedecin = true };
            lDoctor.Add();
            DoctorManager lHomeo = new DoctorManager { Nom = "Homéo " + _Name, Prenom = "Anne", IsHomeo = true };
            lHomeo.Add();
            PatientManager lPatient = new PatientManager
            {
                FamillyName = _Name, Surname = "Paul", DateOfBirth = new DateTime(1970, 5, 6), Sex = Sex.Homme,
                City = "Lyon", ZipCode = "69001", Profession = "Boulanger", PlaceOfBirth = "Nice", Honoraire = 40,
                Mutuelle = lMutuelle, Reputation = lReputation, MedecinTraitant = lDoctor, Homeopathe = lHomeo
            };
            // Add assigns IDPatient, which callers use to reload or update the patient.
            lPatient.Add();
            return lPatient;
        }

        [Fact]
        public void AddThenCreate_GivesThePatientWithItsLinks()
        {
            TestDatabase.Create();
            PatientManager lAdded = NewPatient("Martin");
            Assert.True(lAdded.IDPatient > 0);

            PatientManager lPatient = PatientManager.Create(lAdded.IDPatient);
            Assert.False(lPatient.Empty);
            // Names come back in upper case: "Martin" becomes "MARTIN".
            Assert.Equal("MARTIN", lPatient.FamillyName);
            Assert.Equal(new DateTime(1970, 5, 6), lPatient.DateOfBirth);
            Assert.Equal(Sex.Homme, lPatient.Sex);
            Assert.Equal(40, lPatient.Honoraire);
            // The last update is expected to be stamped with today's date on add.
            Assert.Equal(DateTime.Today, lPatient.LastUpdate);
            Assert.Equal("Docteur Martin".ToUpper(), lPatient.MedecinTraitant.Nom);
            Assert.True(lPatient.MedecinTraitant.IsMedecin);
            Assert.True(lPatient.Homeopathe.IsHomeo);
            Assert.Equal("Réputation de Martin", lPatient.Reputation.Label);
            Assert.Equal("Mutuelle de Martin", lPatient.Mutuelle.Type);
            // ToString gives the surname, then the upper-case family name.
            Assert.Equal("Paul MARTIN", lPatient.ToString());
        }

        [Fact]
        public void UpdateDebtAndDoctors_ReachTheDatabase()
        {
            TestDatabase.Create();
            // Reloads the patient so that the updates below start from the stored state.
            PatientManager lPatient = PatientManager.Create(NewPatient("Durand").IDPatient);
            lPatient.City = "Paris";
            lPatient.Update();
            lPatient.UpdateDebt(70);
            DoctorManager lOther = new DoctorManager { Nom = "Autre", Prenom = "Luc" };
            lOther.Add();
            // UpdateDoctor and UpdateHomeopath take a doctor id; both use the same doctor here,
            // which has neither flag set.
            lPatient.UpdateDoctor(lOther.ID);
            lPatient.UpdateHomeopath(lOther.ID);

            PatientManager lBack = PatientManager.Create(lPatient.IDPatient);
            Assert.Equal("Paris", lBack.City);
            Assert.Equal(70, lBack.Debt);
            Assert.Equal(lOther.ID, lBack.MedecinTraitant.ID);
            Assert.Equal(lOther.ID, lBack.Homeopathe.ID);
            // The mutuelle, left untouched, must survive the updates.
            Assert.Equal("Mutuelle de Durand", lBack.Mutuelle.Type);

            // The copy constructor is expected to carry debt, fee and the non-empty state.
            PatientManager lCopy = new PatientManager(lBack);
            Assert.Equal(70, lCopy.Debt);
            Assert.Equal(40, lCopy.Honoraire);
            Assert.False(lCopy.Empty);

            lBack.Delete();
            Assert.True(PatientManager.Create(lPatient.IDPatient).Empty);
            // UpdateDebt on a patient that was never added is expected to throw.
            Assert.Throws<Exception>(() => new PatientManager().UpdateDebt(5));
        }

        [Fact]
        public void DebtAndBirthDate_FollowTheirRules()
        {
            // Works in memory only, so no test database is created.
            PatientManager lPatient = new PatientManager();
            lPatient.SetDebt(30);
            lPatient.SubDebt(12);
            Assert.Equal(18, lPatient.Debt);
            // SubDebt stops at zero: 18 − 25 would be −7, but the debt is expected to be 0.
            lPatient.SubDebt(25);
            Assert.Equal(0, lPatient.Debt);
            // A birth date in the future is expected to be rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => lPatient.DateOfBirth = DateTime.Today.AddDays(1));
        }
    }
}
