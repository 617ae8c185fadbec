/*
 * Builds a bundle from this machine's own files without a virtual manager. Each callback rescans
 * the folder through GetLogsInTimeFrame, so a file written between the check and the collection
 * can change the set. CollectStandaloneLocal zips each matching file under its bare name into
 * LocalFileLocation, reports progress per file, and stores the file count as the result text.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using InstallerInfra.ActionStep;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.LogCollection;

namespace LogCollectorGui
{
    /// <summary>
    /// The phase callbacks of EmergencyLogColelctorGuiFlow: this machine's own ZALROLIN logs, the
    /// files of the LocalZalrolinLogsFolder tweak last written within the time frame.
    /// </summary>
    public static class LocalLogCollection
    {
        /// <summary>
        /// Fails the phase with a message naming the folder and the UTC window when no file
        /// matches. A missing folder also counts as zero files.
        /// </summary>
        public static ActionPhaseResult ValidateLogsExistInTimeFrame(LogCollectionGuiContext context)
        {
            var userData = context.UserData;
            if (GetLogsInTimeFrame(userData).Count == 0)
            {
                return new ActionPhaseResult(false, string.Format("No ZALROLIN logs in {0} were written between {1} and {2} UTC", GetLogsFolder(), userData.StartTime, userData.EndTime));
            }
            return new ActionPhaseResult(true);
        }

        public static ActionPhaseResult CollectStandaloneLocal(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            List<FileInfo> logs = GetLogsInTimeFrame(context.UserData);
            // File.Create replaces any file already at LocalFileLocation. Disposing the archive
            // writes the zip's central directory, so the bundle is complete only after this block
            // ends.
            using (var bundle = new ZipArchive(File.Create(context.LocalFileLocation), ZipArchiveMode.Create))
            {
                for (int i = 0; i < logs.Count; i++)
                {
                    // FileShare.ReadWrite lets the copy open logs that another process still holds
                    // open for writing. The folder is read flat, so the bare file names can't
                    // clash.
                    using (Stream entry = bundle.CreateEntry(logs[i].Name).Open())
                    using (FileStream log = File.Open(logs[i].FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        log.CopyTo(entry);
                    }
                    // Progress counts files, not bytes: with 4 logs it reports 1/4, then 2/4, up
                    // to 4/4.
                    progressView.ReportProgress((ulong)(i + 1), (ulong)logs.Count);
                }
            }
            context.CollectionResultFromServer = string.Format("{0} local log files were collected", logs.Count);
            return new ActionPhaseResult(true);
        }

        private static string GetLogsFolder()
        {
            return Tweaks.Get<LogCollectionTweaksRepository>().LocalZalrolinLogsFolder.Value;
        }

        private static List<FileInfo> GetLogsInTimeFrame(LogCollectorGuiUserChoices userData)
        {
            var folder = new DirectoryInfo(GetLogsFolder());
            if (!folder.Exists)
            {
                return new List<FileInfo>();
            }
            // Both bounds are inclusive and compare LastWriteTimeUtc with the UTC StartTime and
            // EndTime. Subfolders are not searched.
            return folder.GetFiles().Where(file => file.LastWriteTimeUtc >= userData.StartTime && file.LastWriteTimeUtc <= userData.EndTime).ToList();
        }
    }
}
