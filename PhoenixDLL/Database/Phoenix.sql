-- The Phoenix database: its tables and its saved queries.
-- sqlite3 Phoenix.mdb < Phoenix.sql makes the file that Options.Path names. The saved queries
-- live in MSysQueries; their parameters are @p1, @p2, ... in the order the callers add them.

CREATE TABLE Reputation (
    id_Reputation INTEGER PRIMARY KEY AUTOINCREMENT,
    Label VARCHAR(50) NOT NULL DEFAULT ''
);

CREATE TABLE Honoraire (
    id_honoraire INTEGER PRIMARY KEY AUTOINCREMENT,
    Type VARCHAR(50) NOT NULL DEFAULT '',
    Prix INT NOT NULL DEFAULT 0
);

CREATE TABLE Medecin (
    id_Medecin INTEGER PRIMARY KEY AUTOINCREMENT,
    Nom VARCHAR(50) NOT NULL DEFAULT '',
    Prenom VARCHAR(50) NOT NULL DEFAULT '',
    Adresse VARCHAR(100),
    Ville VARCHAR(50),
    CodePostal VARCHAR(50),
    Telephone VARCHAR(20),
    Fax VARCHAR(20),
    Homeopathe BIT NOT NULL DEFAULT 0,
    MedecinTraitant BIT NOT NULL DEFAULT 0
);

CREATE TABLE Patient (
    id_Patient INTEGER PRIMARY KEY AUTOINCREMENT,
    Nom VARCHAR(50) NOT NULL DEFAULT '',
    Prenom VARCHAR(50) NOT NULL DEFAULT '',
    Lieu_Naissance VARCHAR(50),
    DateNaissance DATETIME,
    Adresse VARCHAR(100),
    Code_Postal VARCHAR(50),
    Profession VARCHAR(50),
    Ville VARCHAR(50),
    Telephone_Prive VARCHAR(20),
    Telephone_Professionel VARCHAR(20),
    Sexe VARCHAR(1),
    Mail VARCHAR(50),
    id_Reputation INT REFERENCES Reputation (id_Reputation),
    id_Homeopathe INT REFERENCES Medecin (id_Medecin),
    id_Medecin INT REFERENCES Medecin (id_Medecin),
    Motif_1 TEXT,
    Motif_2 TEXT,
    Prem_Consult DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    id_honoraire INT REFERENCES Honoraire (id_honoraire),
    Derniere_MAJ DATETIME,
    Honoraire INT NOT NULL DEFAULT 0,
    Dette_Patient INT NOT NULL DEFAULT 0,
    Mauvais_Payeur BIT NOT NULL DEFAULT 0,
    FicheMedicale TEXT,
    Biodynamics TEXT,
    HE TEXT,
    Kinergetique TEXT,
    FICHE_SUPPL_1 TEXT,
    FICHE_SUPPL_2 TEXT,
    FICHE_SUPPL_3 TEXT,
    FICHE_SUPPL_4 TEXT,
    rdvRemarques TEXT
);

CREATE TABLE RendezVous (
    id_Rdv INTEGER PRIMARY KEY AUTOINCREMENT,
    id_Patient INT NOT NULL DEFAULT 0 REFERENCES Patient (id_Patient),
    Debut DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Fin DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    Titre VARCHAR(255) NOT NULL DEFAULT '',
    Message TEXT NOT NULL DEFAULT '',
    came_to_rdv BIT NOT NULL DEFAULT 0,
    a_paye BIT NOT NULL DEFAULT 0
);

CREATE TABLE Type_Medicament (
    id_Type INTEGER PRIMARY KEY AUTOINCREMENT,
    Type VARCHAR(50) NOT NULL DEFAULT '',
    Rmq TEXT NOT NULL DEFAULT ''
);

CREATE TABLE Medicament (
    id_Medicament INTEGER PRIMARY KEY AUTOINCREMENT,
    id_Type INT REFERENCES Type_Medicament (id_Type),
    Nom VARCHAR(50) NOT NULL DEFAULT '',
    Rmq TEXT NOT NULL DEFAULT ''
);

CREATE TABLE Prescription (
    id_Prescription INTEGER PRIMARY KEY AUTOINCREMENT,
    Id_patient INT NOT NULL DEFAULT 0 REFERENCES Patient (id_Patient),
    Id_Medicament INT NOT NULL DEFAULT 0 REFERENCES Medicament (id_Medicament),
    Rmq TEXT NOT NULL DEFAULT '',
    Date_P DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MSysQueries (
    Name VARCHAR(64) PRIMARY KEY COLLATE NOCASE,
    SQL TEXT NOT NULL
);

INSERT INTO MSysQueries (Name, SQL) VALUES
('SELECT_RendezVousOnDate', 'SELECT r.id_Rdv, r.id_Patient, r.Debut, r.Fin, r.came_to_rdv, r.a_paye, p.Nom, p.Prenom, p.Dette_Patient, p.Honoraire, p.Mauvais_Payeur, p.id_honoraire FROM RendezVous r INNER JOIN Patient p ON p.id_Patient = r.id_Patient WHERE date(r.Debut) = date(@p1) ORDER BY r.Debut'),
('UPDATE_PatientRDV', 'UPDATE Patient SET Dette_Patient = @p1, Mauvais_Payeur = @p2 WHERE id_Patient = @p3'),
('UPDATE_RendezVousPosteriori', 'UPDATE RendezVous SET came_to_rdv = @p1, a_paye = @p2 WHERE id_Rdv = @p3'),
('SELECT_RendezVous', 'SELECT r.id_Rdv, r.Debut, r.Fin, r.Titre, r.Message, r.came_to_rdv, r.a_paye, p.id_Patient AS "p.ID_Patient", p.Nom, p.Prenom FROM RendezVous r INNER JOIN Patient p ON p.id_Patient = r.id_Patient ORDER BY r.Debut'),
('SELECT_RendezVousOnPatient', 'SELECT * FROM RendezVous WHERE id_Patient = @p1 ORDER BY Debut'),
('INSERT_RendezVous', 'INSERT INTO RendezVous (id_Patient, Debut, Fin, Titre, Message) VALUES (@p1, @p2, @p3, @p4, @p5)'),
('UPDATE_RendezVous', 'UPDATE RendezVous SET Debut = @p1, Fin = @p2, Message = @p3, Titre = @p4, came_to_rdv = @p6, a_paye = @p7 WHERE id_Rdv = @p5'),
('DELETE_RendezVous', 'DELETE FROM RendezVous WHERE id_Rdv = @p1'),
('SELECT_Patient', 'SELECT * FROM Patient WHERE Nom LIKE @p1 AND Prenom LIKE @p2 ORDER BY Nom, Prenom'),
('SELECT_PatientOnID', 'SELECT * FROM Patient WHERE id_Patient = @p1'),
('INSERT_Patient', 'INSERT INTO Patient (Nom, Prenom, Lieu_Naissance, DateNaissance, Adresse, Code_Postal, Profession, Ville, Telephone_Prive, Telephone_Professionel, Sexe, Mail, id_Reputation, id_Homeopathe, id_Medecin, Motif_1, Motif_2, Prem_Consult, id_honoraire, Derniere_MAJ, Honoraire, Dette_Patient) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22)'),
('UPDATE_Patient', 'UPDATE Patient SET Nom = @p2, Prenom = @p3, Lieu_Naissance = @p4, DateNaissance = @p5, Adresse = @p6, Code_Postal = @p7, Profession = @p8, Ville = @p9, Telephone_Prive = @p10, Telephone_Professionel = @p11, Sexe = @p12, Mail = @p13, id_Reputation = @p14, id_Homeopathe = @p15, id_Medecin = @p16, Motif_1 = @p17, Motif_2 = @p18, Prem_Consult = @p19, id_honoraire = @p20, Derniere_MAJ = @p21, Honoraire = @p22, Dette_Patient = @p23 WHERE id_Patient = @p1'),
('DELETE_Patient', 'DELETE FROM Patient WHERE id_Patient = @p1'),
('UPDATE_MedecinOfPatient', 'UPDATE Patient SET id_Medecin = @p1 WHERE id_Patient = @p2'),
('UPDATE_HomeoOfPatient', 'UPDATE Patient SET id_Homeopathe = @p1 WHERE id_Patient = @p2'),
('SELECT_MedecinOnID', 'SELECT * FROM Medecin WHERE id_Medecin = @p1'),
('SELECT_Medecin', 'SELECT * FROM Medecin WHERE Nom LIKE @p1 AND Prenom LIKE @p2 AND (@p3 = 0 OR MedecinTraitant = 1) AND (@p4 = 0 OR Homeopathe = 1) ORDER BY Nom, Prenom'),
('INSERT_Medecin', 'INSERT INTO Medecin (Nom, Prenom, Adresse, Ville, CodePostal, Telephone, Fax, Homeopathe, MedecinTraitant) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)'),
('UPDATE_Medecin', 'UPDATE Medecin SET Nom = @p1, Prenom = @p2, Adresse = @p3, Ville = @p4, CodePostal = @p5, Telephone = @p6, Fax = @p7, Homeopathe = @p8, MedecinTraitant = @p9 WHERE id_Medecin = @p10'),
('SELECT_Honoraire', 'SELECT * FROM Honoraire WHERE id_honoraire = @p1'),
('INSERT_Honoraire', 'INSERT INTO Honoraire (Prix, Type) VALUES (@p1, @p2)'),
('UPDATE_Honoraire', 'UPDATE Honoraire SET Prix = @p1, Type = @p2 WHERE id_honoraire = @p3'),
('DELETE_Honoraire', 'DELETE FROM Honoraire WHERE id_honoraire = @p1'),
('SELECT_Reputation', 'SELECT * FROM Reputation WHERE id_Reputation = @p1'),
('SELECT_AllReputation', 'SELECT * FROM Reputation ORDER BY Label'),
('INSERT_Reputation', 'INSERT INTO Reputation (Label) VALUES (@p1)'),
('Update_Reputation', 'UPDATE Reputation SET Label = @p1 WHERE id_Reputation = @p2'),
('SELECT_MedicamentOnID', 'SELECT * FROM Medicament WHERE id_Medicament = @p1'),
('INSERT_Medicament', 'INSERT INTO Medicament (id_Type, Rmq, Nom) VALUES (@p1, @p2, @p3)'),
('UPDATE_Medicament', 'UPDATE Medicament SET id_Type = @p1, Rmq = @p2, Nom = @p3 WHERE id_Medicament = @p4'),
('DELETE_Medicament', 'DELETE FROM Medicament WHERE id_Medicament = @p1'),
('INSERT_TypeMedic', 'INSERT INTO Type_Medicament (Type, Rmq) VALUES (@p1, @p2)'),
('UPDATE_TypeMedic', 'UPDATE Type_Medicament SET Type = @p1, Rmq = @p2 WHERE id_Type = @p3'),
('DELETE_TypeMedic', 'DELETE FROM Type_Medicament WHERE id_Type = @p1'),
('INSERT_Prescription', 'INSERT INTO Prescription (Id_patient, Id_Medicament, Rmq, Date_P) VALUES (@p1, @p2, @p3, @p4)'),
('UPDATE_Prescription', 'UPDATE Prescription SET Id_patient = @p1, Id_Medicament = @p2, Rmq = @p3, Date_P = @p4 WHERE id_Prescription = @p5'),
('DELETE_Prescription', 'DELETE FROM Prescription WHERE id_Prescription = @p1'),
('SELECT_RendezVousNonPayes', 'SELECT r.id_Rdv, p.Nom, p.Prenom, r.Debut, r.Fin FROM RendezVous r INNER JOIN Patient p ON p.id_Patient = r.id_Patient WHERE r.a_paye = 0 AND r.Debut < @p1 ORDER BY r.Debut'),
('SELECT_RendezVousNonPrestes', 'SELECT r.id_Rdv, p.Nom, p.Prenom, r.Debut, r.Fin FROM RendezVous r INNER JOIN Patient p ON p.id_Patient = r.id_Patient WHERE r.came_to_rdv = 0 AND r.Debut < @p1 ORDER BY r.Debut');
