/*
 * Chooses one of two wizard flows from the command line and runs its dialog on the STA thread
 * until it closes. It then turns the flow's Res into the exit code.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LogCollectorGui
{
    /// <summary>
    /// Starts the diagnostics wizard, or with the emergency switch the local one, and returns 0
    /// when it completed and 1 when it was cancelled.
    /// </summary>
    public static class Program
    {
        private const string c_emergencySwitch = "--emergency";

        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            // WinForms requires this call before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);

            bool completed;
            // The switch must be a whole argument that matches exactly.
            if (args.Contains(c_emergencySwitch))
            {
                // This flow gets only static callbacks for validation, local collection and
                // upload, so no LogCollectionCallbacks instance is made.
                var flow = new EmergencyLogColelctorGuiFlow(LocalLogCollection.ValidateLogsExistInTimeFrame, LocalLogCollection.CollectStandaloneLocal, LogCollectionCallbacks.UploadLogs);
                Application.Run(flow.MainDialog);
                completed = flow.Res;
            }
            else
            {
                var callbacks = new LogCollectionCallbacks();
                // The callbacks are bound to one shared instance, so any state they keep is shared
                // across the flow.
                var flow = new LogCollectorGuiFlow(callbacks.ConnectToZalrolin, callbacks.CheckServerForRunningCollection, callbacks.ValidateLogsExistInTimeFrame, callbacks.CollectOnServer, callbacks.DownloadLogs, LogCollectionCallbacks.UploadLogs, callbacks.ConvertVpgList, callbacks.ConvertAlertList, callbacks.CancelWizard, callbacks.ValidateEnoughSpaceInDisk);
                Application.Run(flow.MainDialog);
                completed = flow.Res;
            }
            return completed ? 0 : 1;
        }
    }
}
