/*
 * Opens the dialog named by the first argument, shows it modally, and then writes its DialogResult
 * and the returned item to the console. A second argument that names a Use value picks Add, Update
 * or Delete, and the last argument, if numeric, is the record ID to load. The exit code is 2 for a
 * missing or unknown dialog name and 0 otherwise.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Example
{
    /// <summary>
    /// Opens the PhoenixDLL dialog named on the command line and prints what it returned:
    ///   PatientSeeker | DeepPatientSeeker | Options | ReputationSeeker | MeetingsViewer ID
    ///   Patient|Doctor|Drugs|DrugsType|Meeting|Mutuelle|Reputation Add|Update|Delete [ID]
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // With no arguments, prints the usage line and exits with 2.
            if (args.Length == 0)
            {
                Console.WriteLine("PhoenixDLL.Example DIALOG [Add|Update|Delete] [ID]");
                return 2;
            }
            int lID = 0;
            // TryParse leaves lID at 0 when the last argument is not a number; with a single
            // argument such as PatientSeeker, the last argument is the dialog name itself, so lID
            // is 0.
            int.TryParse(args[args.Length - 1], out lID);
            // Enum.IsDefined matches the names case-sensitively, so "add" or a number falls back
            // to Add; for example, "Doctor 12" opens an empty Add dialog, and the ID 12 goes
            // unused.
            Use lUse = args.Length > 1 && Enum.IsDefined(typeof(Use), args[1]) ? (Use)Enum.Parse(typeof(Use), args[1]) : Use.Add;

            switch (args[0])
            {
                case "PatientSeeker":
                    fr_PatientSeeker lPatientSeeker = new fr_PatientSeeker();
                    // The selection is read after the dialog closes; the patient seekers also
                    // report the card data.
                    Print(lPatientSeeker.ShowDialog(), lPatientSeeker.SelectedItem);
                    Print(lPatientSeeker.CardsInfo);
                    break;
                case "DeepPatientSeeker":
                    fr_DeepPatientSeeker lDeepSeeker = new fr_DeepPatientSeeker();
                    Print(lDeepSeeker.ShowDialog(), lDeepSeeker.SelectedItem);
                    Print(lDeepSeeker.CardsInfo);
                    break;
                case "ReputationSeeker":
                    fr_ReputationSeeker lReputationSeeker = new fr_ReputationSeeker();
                    Print(lReputationSeeker.ShowDialog(), lReputationSeeker.SelectedItem);
                    break;
                case "Options":
                    // Prints the path after closing, which reflects the saved options or the
                    // restored ones.
                    Print(new fr_Options().ShowDialog(), PhoenixDLL.Class.Options.Instance.Path);
                    break;
                case "MeetingsViewer":
                    fr_MeetingsViewer lViewer = new fr_MeetingsViewer();
                    // The patient with ID lID is loaded before the viewer opens.
                    lViewer.PatientManager = PatientManager.Create(lID);
                    Print(lViewer.ShowDialog(), lViewer.PatientManager);
                    break;
                case "Patient":
                    // Add gets a new empty manager, while Update and Delete load record lID; the
                    // same pattern applies to each entity case below.
                    fr_PatientManager lPatient = new fr_PatientManager { Use = lUse, Manager = lUse == Use.Add ? new PatientManager() : PatientManager.Create(lID) };
                    Print(lPatient.ShowDialog(), lPatient.Manager);
                    break;
                case "Doctor":
                    fr_DoctorManager lDoctor = new fr_DoctorManager { Use = lUse, Manager = lUse == Use.Add ? new DoctorManager() : DoctorManager.Create(lID) };
                    Print(lDoctor.ShowDialog(), lDoctor.Manager);
                    break;
                case "Drugs":
                    fr_DrugsManager lDrugs = new fr_DrugsManager { Use = lUse, Manager = lUse == Use.Add ? new DrugsManager() : DrugsManager.Create(lID) };
                    Print(lDrugs.ShowDialog(), lDrugs.Manager);
                    break;
                case "DrugsType":
                    fr_DrugsTypeManager lDrugsType = new fr_DrugsTypeManager { Use = lUse, Manager = lUse == Use.Add ? new DrugsTypeManager() : DrugsTypeManager.Create(lID) };
                    Print(lDrugsType.ShowDialog(), lDrugsType.Manager);
                    break;
                case "Meeting":
                    // This dialog takes its record through MeetingManager rather than Manager.
                    fr_MeetingManager lMeeting = new fr_MeetingManager { Use = lUse, MeetingManager = lUse == Use.Add ? new MeetingManager() : MeetingManager.Create(lID) };
                    Print(lMeeting.ShowDialog(), lMeeting.MeetingManager);
                    break;
                case "Mutuelle":
                    fr_MutuelleManager lMutuelle = new fr_MutuelleManager { Use = lUse, Manager = lUse == Use.Add ? new MutuelleManager() : MutuelleManager.Create(lID) };
                    Print(lMutuelle.ShowDialog(), lMutuelle.Manager);
                    break;
                case "Reputation":
                    fr_ReputationManager lReputation = new fr_ReputationManager { Use = lUse, Manager = lUse == Use.Add ? new ReputationManager() : ReputationManager.Create(lID) };
                    Print(lReputation.ShowDialog(), lReputation.Manager);
                    break;
                default:
                    // An unknown name exits with 2, like a missing one.
                    Console.WriteLine("Unknown dialog: " + args[0]);
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// Writes the item through string concatenation, so a null item prints as an empty value.
        /// </summary>
        static void Print(DialogResult _Result, object _Item)
        {
            Console.WriteLine("DialogResult: " + _Result);
            Console.WriteLine("SelectedItem: " + _Item);
        }

        static void Print(CardsInfo _Cards)
        {
            // Writes each card field on one line after IsFilled.
            Console.WriteLine("CardsInfo: IsFilled=" + _Cards.IsFilled + " Cards=" + _Cards.Cards + " HE=" + _Cards.HE
                + " Biodynamics=" + _Cards.Biodynamics + " Kinergetique=" + _Cards.Kinergetique);
        }
    }
}
