using System;
using System.Data;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class PatientSeekerTests
    {
        static string[] Names(DataSet _ds)
        {
            string[] lNames = new string[_ds.Tables[0].Rows.Count];
            for (int i = 0; i < lNames.Length; i++)
                lNames[i] = (string)_ds.Tables[0].Rows[i]["Nom"];
            return lNames;
        }

        [Fact]
        public void TheFiveSearches_FindTheirPatients()
        {
            TestDatabase.Create();
            PatientManager lFirst = PatientManagerTests.NewPatient("Leroy");
            PatientManager lSecond = new PatientManager
            {
                FamillyName = "Moreau", Surname = "Eve", DateOfBirth = new DateTime(1990, 1, 2), ZipCode = "75011",
                Profession = "Avocate", PlaceOfBirth = "Brest", Mutuelle = lFirst.Mutuelle
            };
            lSecond.Add();
            TestDatabase.Scalar("UPDATE Patient SET Derniere_MAJ = '2024-04-05 00:00:00' WHERE id_Patient = " + lSecond.IDPatient);

            Assert.Equal(new[] { "LEROY" }, Names(PatientSeeker.SeekByProfession("boul%")));
            Assert.Equal(new[] { "MOREAU" }, Names(PatientSeeker.SeekByZipCode("750%")));
            Assert.Equal(new[] { "LEROY" }, Names(PatientSeeker.SeekByPlaceOfBirth("Ni%")));
            Assert.Equal(new[] { "MOREAU" }, Names(PatientSeeker.SeekByDateOfBirth(new DateTime(1990, 1, 2, 15, 0, 0))));
            Assert.Equal(new[] { "MOREAU" }, Names(PatientSeeker.SeekByLastUpdate(new DateTime(2024, 4, 5))));
            Assert.Equal(new[] { "LEROY" }, Names(PatientSeeker.SeekByLastUpdate(DateTime.Today)));
            Assert.Empty(Names(PatientSeeker.SeekByProfession("Pilote \"d'essai\"%")));
        }
    }
}
