/*
 * Tests that drive LogCollectionCallbacks against a local server loaded with sample data, checking
 * both the results and the UI context the callbacks fill. Each test shares one context with the
 * callbacks: the Connect helper types connection details into the first wizard step and then
 * connects, which loads the sites, VPGs and alerts that later steps pick from by index. The class
 * passes itself as the progress view, so each collection callback can report progress into a sink
 * that ignores it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using InstallerInfra.ActionStep;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Xunit;

namespace LogCollectorGui.Tests
{
    /// <summary>
    /// Program's callbacks against the ZALROLIN stand-in on 127.0.0.1:9080 with its sample data.
    /// </summary>
    public class ZalrolinCallbackTests : IGuiProgressView
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test starts with fresh
        /// callbacks and a fresh context.
        /// </summary>
        private readonly LogCollectionCallbacks m_callbacks = new LogCollectionCallbacks();
        /// <summary>
        /// Every callback reads and writes the user's choices through this one context, so picks
        /// made in one call are seen by the next.
        /// </summary>
        private readonly LogCollectionGuiContext m_context = new LogCollectionGuiContext(LogCollectorGuiUserChoices.InitializeNewChoices(null));

        /// <summary>
        /// Progress reports are dropped; tests check only the returned results and the context.
        /// </summary>
        void IGuiProgressView.ReportProgress(ulong done, ulong total)
        {
        }

        [Fact]
        public void ConnectLoadsTheSitesVpgsAndAlertsForTheTimeFrameTyped()
        {
            // Six hours are typed, so end minus start must be exactly six hours and in UTC.
            Connect(6);

            Assert.Equal(TimeSpan.FromHours(6), m_context.UserData.EndTime - m_context.UserData.StartTime);
            Assert.Equal(DateTimeKind.Utc, m_context.UserData.EndTime.Kind);
            // Sites keep the server's order; other tests rely on it by index (0 Tel-Aviv, 1
            // Chicago, 2 Paris).
            Assert.Equal(new[] { "Tel-Aviv", "Chicago", "Paris", "London" }, m_context.SitesInfo.Select(site => site.SiteDisplayName));
            Assert.Equal(new[] { "esx-tlv-01", "esx-tlv-02", "esx-tlv-03" }, m_context.SitesInfo[0].Hosts.Select(host => host.DisplayName));
            Assert.Equal(new[] { "Finance", "HR" }, m_context.AvailableProtectionGroups.Select(vpg => vpg.Name));
            Assert.Equal(2, m_context.AvailableAlerts.Count);
        }

        [Fact]
        public void ConnectingWhereNoServerListensFailsWithTheAddress()
        {
            m_context.UserData.ZalrolinAddress = "127.0.0.1";
            m_context.UserData.ZalrolinPort = 9;

            // A failed connection comes back as a failed result, not an exception, with a message
            // that starts with the address and port.
            ActionPhaseResult result = m_callbacks.ConnectToZalrolin(m_context);

            Assert.False(result.Succeeded);
            Assert.StartsWith("Could not connect to 127.0.0.1 port 9: ", result.Message);
        }

        [Fact]
        public void ChosenAlertsPreselectTheirVpgsAndChosenVpgsTheirSitesAndVraHosts()
        {
            Connect(24);
            // Picking the second alert makes ConvertAlertList choose its VPG, the second one, HR;
            // ConvertVpgList then picks that VPG's sites, Tel-Aviv and Paris, with one VRA host
            // each.
            m_context.UserData.Alerts = new List<ZalrolinAlert> { m_context.AvailableAlerts[1] };

            m_callbacks.ConvertAlertList(m_context);
            Assert.Equal(new[] { m_context.AvailableProtectionGroups[1].Id }, m_context.UserData.ProtectionGroups);
            m_callbacks.ConvertVpgList(m_context);

            var telAviv = m_context.SitesInfo[0].SiteId;
            var paris = m_context.SitesInfo[2].SiteId;
            Assert.Equal(new[] { telAviv, paris }, m_context.UserData.SitesToCollectFrom);
            Assert.Equal(new[] { new HostIdentifier("host-12") }, m_context.UserData.VraList[telAviv]);
            Assert.Equal(new[] { new HostIdentifier("host-31") }, m_context.UserData.VraList[paris]);
        }

        [Fact]
        public void DiskSpaceCheckNamesTheSitesWithoutRoom()
        {
            Connect(24);
            var sites = m_context.SitesInfo.Select(site => site.SiteId).ToList();

            // With a required size of 4000, the first two sites have room and give an empty
            // string; adding Paris gives a message that names only Paris.
            Assert.Equal("", m_callbacks.ValidateEnoughSpaceInDisk(sites.Take(2).ToList(), 4000));
            Assert.Equal("Not enough disk space to perform log collection on: Paris", m_callbacks.ValidateEnoughSpaceInDisk(sites.Take(3).ToList(), 4000));
        }

        [Fact]
        public void CollectionBringsAZipOfTheChosenEntities()
        {
            Connect(24);
            var userData = m_context.UserData;
            var chicago = m_context.SitesInfo[1].SiteId;
            userData.SitesToCollectFrom.Add(chicago);
            userData.VraList[chicago] = new List<HostIdentifier> { new HostIdentifier("host-21") };
            userData.IncludeVcenterLogs = true;
            userData.Alerts.Add(m_context.AvailableAlerts[0]);
            userData.ProtectionGroups.Add(m_context.AvailableProtectionGroups[0].Id);
            // A unique temp file name keeps runs from overwriting each other's downloads.
            m_context.LocalFileLocation = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");

            // These callbacks run in the program's order, and each must succeed before the next is
            // tried.
            Assert.True(m_callbacks.CheckServerForRunningCollection(this, m_context).Succeeded);
            Assert.True(m_callbacks.ValidateLogsExistInTimeFrame(this, m_context).Succeeded);
            Assert.True(m_callbacks.CollectOnServer(this, m_context).Succeeded);
            Assert.True(m_callbacks.DownloadLogs(this, m_context).Succeeded);

            using (var bundle = new ZipArchive(File.OpenRead(m_context.LocalFileLocation)))
            {
                // One entry per chosen item, in this order: site, VRA, hypervisor logs, alert,
                // VPG; the chosen host appears under its display name.
                Assert.Equal(new[] { "sites/Chicago.txt", "vras/Chicago/esx-chi-01.txt", "hypervisor-servers/Chicago.txt", "alerts/VPG Finance is not meeting its SLA.txt", "vpgs/Finance.txt" },
                    bundle.Entries.Select(entry => entry.FullName));
            }
            // The server's summary counts the same five items as the zip.
            Assert.StartsWith("ZALROLIN collected 5 items:\nsites/Chicago\n", m_context.CollectionResultFromServer);
        }

        [Fact]
        public void ATimeFrameBeforeTheServersLogsIsRefusedWithItsReason()
        {
            Connect(24);
            // Unlike a failed connection, a time frame with no logs makes this callback throw
            // rather than return a failed result.
            m_context.UserData.EndTime = DateTime.UtcNow.AddDays(-60);
            m_context.UserData.StartTime = m_context.UserData.EndTime.AddHours(-24);

            var refusal = Assert.Throws<InvalidOperationException>(() => m_callbacks.ValidateLogsExistInTimeFrame(this, m_context));
            Assert.StartsWith("No ZALROLIN logs exist between ", refusal.Message);
        }

        /// <summary>
        /// Types the stand-in's address and the hours into the first step, then connects.
        /// </summary>
        private void Connect(int hours)
        {
            using (var dialog = new MainWizardDialog(false))
            {
                var step = new ZalrolinConnectionDetailsStep(m_context, true);
                // The step must be started before its controls are filled; Next runs after typing
                // so the step can carry the values into the context that ConnectToZalrolin reads.
                step.StartStep(dialog, new RecordingWizardActions(), InstallerWizardDirection.Forward);
                TestSupport.Find<TextBox>(step, "addressTextBox").Text = "127.0.0.1";
                TestSupport.Find<NumericUpDown>(step, "portNumericUpDown").Value = 9080;
                TestSupport.Find<NumericUpDown>(step, "hoursNumericUpDown").Value = hours;
                step.Next();
            }
            Assert.True(m_callbacks.ConnectToZalrolin(m_context).Succeeded);
        }
    }
}
