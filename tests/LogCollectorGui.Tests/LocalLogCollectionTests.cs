using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using InstallerInfra.ActionStep;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.LogCollection;
using Xunit;

namespace LogCollectorGui.Tests
{
    public class LocalLogCollectionTests : IGuiProgressView
    {
        /// <summary>
        /// Progress is not checked; the test only passes itself in as the view.
        /// </summary>
        void IGuiProgressView.ReportProgress(ulong done, ulong total)
        {
        }

        [Fact]
        public void OnlyTheLogsOfTheTimeFrameAreZippedAndAnEmptyTimeFrameFails()
        {
            // Whatever the tweak points to is deleted, so this test owns that folder.
            string folder = Tweaks.Get<LogCollectionTweaksRepository>().LocalZalrolinLogsFolder.Value;
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "zalrolin.log"), "recent");
            File.WriteAllText(Path.Combine(folder, "zalrolin.old.log"), "old");
            // Three days back lies outside the 24-hour window, so only zalrolin.log should be
            // zipped.
            File.SetLastWriteTimeUtc(Path.Combine(folder, "zalrolin.old.log"), DateTime.UtcNow.AddDays(-3));
            var context = new LogCollectionGuiContext(LogCollectorGuiUserChoices.InitializeNewChoices(null))
            {
                LocalFileLocation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip")
            };
            context.UserData.EndTime = DateTime.UtcNow;
            context.UserData.StartTime = context.UserData.EndTime.AddHours(-24);

            Assert.True(LocalLogCollection.ValidateLogsExistInTimeFrame(context).Succeeded);
            Assert.True(LocalLogCollection.CollectStandaloneLocal(this, context).Succeeded);
            using (var bundle = new ZipArchive(File.OpenRead(context.LocalFileLocation)))
            {
                Assert.Equal(new[] { "zalrolin.log" }, bundle.Entries.Select(entry => entry.FullName));
            }
            Assert.Equal("1 local log files were collected", context.CollectionResultFromServer);

            // A window ending ten days ago lies before both files' write times, so validation must
            // fail.
            context.UserData.EndTime = DateTime.UtcNow.AddDays(-10);
            context.UserData.StartTime = context.UserData.EndTime.AddHours(-24);
            ActionPhaseResult result = LocalLogCollection.ValidateLogsExistInTimeFrame(context);
            Assert.False(result.Succeeded);
            Assert.StartsWith("No ZALROLIN logs in " + folder + " were written between ", result.Message);
        }
    }
}
