using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Xunit;

namespace LogCollectorGui.Tests
{
    public class StepTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own dialog, actions
        /// and context. The dialog also serves as the wizard buttons.
        /// </summary>
        private readonly MainWizardDialog m_dialog = new MainWizardDialog(false);
        private readonly RecordingWizardActions m_actions = new RecordingWizardActions();
        private readonly LogCollectionGuiContext m_context = TestSupport.NewContext();

        public StepTests()
        {
            m_dialog.Show();
        }

        public void Dispose()
        {
            m_dialog.Dispose();
        }

        [Fact]
        public void AlertStepSelectsAllAndSavesTheCheckedAlertsTheSearchHides()
        {
            var finance = new ProtectionGroupIdentifier(Guid.NewGuid());
            m_context.AvailableProtectionGroups.Add(new LogCollectionProtectionGroupInfo { Id = finance, Name = "Finance" });
            m_context.AvailableAlerts.Add(new ZalrolinAlert { AlertLevel = "Warning", AlertEntity = "VPG", Description = "Finance misses its SLA", AffectedPGs = new List<ProtectionGroupIdentifier> { finance } });
            m_context.AvailableAlerts.Add(new ZalrolinAlert { AlertLevel = "Error", AlertEntity = "VRA", Description = "VRA down", AffectedPGs = new List<ProtectionGroupIdentifier>() });
            var step = new AlertSelectionStep(m_context);

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            // The only check box selects every alert.
            TestSupport.Find<CheckBox>(step).Single().Checked = true;
            TestSupport.Find<TextBox>(step, "searchBox").Text = "sla";
            step.Next();

            // Both alerts are saved even though the "sla" search hides "VRA down".
            Assert.Equal(m_context.AvailableAlerts, m_context.UserData.Alerts);
            // The step forwards to the wizard actions exactly once.
            Assert.Equal(new[] { "Next" }, m_actions.Calls);
        }

        [Fact]
        public void VpgStepShowsTheChosenVpgsCheckedAndSavesTheCheckedOnesTheSearchHides()
        {
            var finance = new ProtectionGroupIdentifier(Guid.NewGuid());
            var hr = new ProtectionGroupIdentifier(Guid.NewGuid());
            m_context.AvailableProtectionGroups.Add(new LogCollectionProtectionGroupInfo { Id = finance, Name = "Finance", SourceSiteName = "Tel-Aviv", TargetSiteName = "Chicago" });
            m_context.AvailableProtectionGroups.Add(new LogCollectionProtectionGroupInfo { Id = hr, Name = "HR", SourceSiteName = "Tel-Aviv", TargetSiteName = "Paris" });
            // The identifier is rebuilt from HR's guid, so showing HR checked relies on equality
            // by value.
            m_context.UserData.ProtectionGroups.Add(new ProtectionGroupIdentifier(hr.GroupGuid));
            var step = new LogCollectionVpgSelectionStep(m_context);

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            var grid = TestSupport.Find<DataGridView>(step).Single();
            // Rows follow AvailableProtectionGroups order, and the first cell is the check box.
            Assert.Equal(new object[] { false, true }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
            // "chicago" matches only Finance's target site; row 0 is Finance.
            TestSupport.Find<TextBox>(step, "searchBox").Text = "chicago";
            grid.Rows[0].Cells[0].Value = true;
            step.Next();

            // HR stays chosen although the search hides it.
            Assert.Equal(new[] { finance, hr }, m_context.UserData.ProtectionGroups);
        }

        [Fact]
        public void SiteSelectionListsTheAvailableSitesAndNeedsOneChecked()
        {
            var step = new LogCollectorSiteSelectionStep(m_context);
            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            var siteList = TestSupport.Find<CheckedListBox>(step).Single();

            // Index 1 is Chicago, the remote site.
            Assert.Equal(new[] { "Tel-Aviv", "Chicago" }, siteList.Items.Cast<object>().Select(item => item.ToString()));
            Assert.False(m_dialog.Next.Enabled);
            siteList.SetItemChecked(1, true);
            Assert.True(m_dialog.Next.Enabled);
            step.Next();

            Assert.Equal(new[] { TestSupport.RemoteSite }, m_context.UserData.SitesToCollectFrom);
            Assert.Equal(new[] { "Next" }, m_actions.Calls);
        }

        [Fact]
        public void HostStepsKeepTheChosenHostsAndEstimateTheSize()
        {
            var userData = m_context.UserData;
            userData.SitesToCollectFrom.Add(TestSupport.LocalSite);
            userData.VraList[TestSupport.LocalSite] = new List<HostIdentifier> { new HostIdentifier("host-11") };
            userData.IncludeEsxLogs = true;
            userData.EsxHosts[TestSupport.LocalSite] = new List<HostIdentifier> { new HostIdentifier("host-13") };

            var vraStep = new VraCollectionSelectionStep(m_context);
            vraStep.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            // The trees are sorted by position, so index 0 is the left one.
            var vraTrees = TestSupport.Find<TreeView>(vraStep).OrderBy(tree => tree.Left).ToList();
            // esx-tlv-03 has no VRA, so neither tree offers it.
            Assert.Empty(vraTrees[0].Nodes[0].Nodes);
            Assert.Equal("esx-tlv-01", vraTrees[1].Nodes[0].Nodes[0].Text);
            vraStep.Next();
            var hypervisorStep = new LogCollectorVsphereDataStep(m_context);
            hypervisorStep.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            hypervisorStep.Next();

            Assert.Equal(new[] { new HostIdentifier("host-11") }, userData.VraList[TestSupport.LocalSite]);
            Assert.Equal(new[] { new HostIdentifier("host-13") }, userData.EsxHosts[TestSupport.LocalSite]);
            Assert.Equal("Expected Size: 607MB", TestSupport.Find<Label>(hypervisorStep, "expectedSizeLabel").Text);
        }

        [Fact]
        public void VcdStepOffersTheRemoteSitesBeingCollectedAndNeedsAnAddress()
        {
            var userData = m_context.UserData;
            userData.SitesToCollectFrom.AddRange(new[] { TestSupport.LocalSite, TestSupport.RemoteSite });
            var step = new LogCollectorVCDLogsStep(m_context);
            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);

            // Only remote sites being collected are offered, so Tel-Aviv is left out.
            Assert.Equal(new[] { "Chicago" }, TestSupport.Find<ComboBox>(step).Single().Items.Cast<object>().Select(item => item.ToString()));
            TestSupport.Find<CheckBox>(step, "remoteVcdCheckBox").Checked = true;
            // Asking for the remote VCD without an address keeps Next disabled.
            Assert.False(m_dialog.Next.Enabled);
            TestSupport.Find<TextBox>(step, "remoteVcdAddressTextBox").Text = "vcd-chi.local";
            Assert.True(m_dialog.Next.Enabled);
            step.Next();

            Assert.False(userData.CollectLocalVCDLogs);
            Assert.True(userData.CollectRemoteVCDLogs);
            Assert.Equal(TestSupport.RemoteSite, userData.RemoteVCDSite);
            Assert.Equal("vcd-chi.local", userData.RemoteVCDRequest.Ip);
        }

        [Fact]
        public void DestinationStepChecksDiskSpaceAndStoresTheUploadChoice()
        {
            var userData = m_context.UserData;
            userData.SitesToCollectFrom.Add(TestSupport.RemoteSite);
            userData.FtpSite = LogBundleFtpSite.Europe;
            userData.UploadProtocol = LogBundleUploadProtocol.HTTPS;
            userData.CaseNumber = 123456;
            userData.Organization = "Acme Corp";
            List<SiteIdentifier> checkedSites = null;
            int requiredMB = 0;
            // The delegate replaces the disk space check. Returning an empty answer lets the step
            // go on.
            var step = new LogCollectorCollectionDetailsStep(m_context, (sites, megaBytes) =>
            {
                checkedSites = sites;
                requiredMB = megaBytes;
                return "";
            });

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            step.Next();

            Assert.Equal(new[] { TestSupport.RemoteSite }, checkedSites);
            // The step asks for more than the bare size estimate of the chosen site.
            Assert.Equal(216 + 3000, requiredMB);
            Assert.Equal(LogBundleFtpSite.Europe, userData.FtpSite);
            Assert.Equal("EMEA", userData.SelectedS3TargetRegion);
            Assert.Equal("HTTPS", userData.SelectedUploadServerType);
            Assert.Equal(LogBundleUploadProtocol.HTTPS, userData.UploadProtocol);
            // With HTTPS chosen, S3 upload is off.
            Assert.False(userData.UseS3Upload);
            // The space in the organization becomes an underscore, and the case number ends the
            // name.
            Assert.EndsWith("_Acme_Corp_123456.zip", m_context.LocalFileLocation);
            Assert.Equal(new[] { "Next" }, m_actions.Calls);
        }

        [Fact]
        public void DestinationStepAsksAgainForACaseNumberTooLargeForAUint()
        {
            m_context.UserData.SitesToCollectFrom.Add(TestSupport.RemoteSite);
            m_context.UserData.FtpSite = LogBundleFtpSite.US;
            var step = new LogCollectorCollectionDetailsStep(m_context, (sites, megaBytes) => "");
            // Answers the case number prompt and the "try again" message box as they open.
            var answers = new Queue<string>(new[] { "12345678901", "Retry", "654321" });
            // A modal prompt runs its own message loop, so this UI timer still ticks while Next is
            // blocked on it.
            using var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The newest open form other than the wizard is the prompt now on top.
                Form prompt = Application.OpenForms.Cast<Form>().LastOrDefault(form => form != m_dialog);
                if (prompt == null || !prompt.Visible || answers.Count == 0)
                {
                    return;
                }
                string answer = answers.Dequeue();
                TextBox input = TestSupport.Find<TextBox>(prompt).FirstOrDefault();
                // A form with a text box is the case number prompt: type the answer, then press
                // OK. In any other form the answer is the button's text.
                if (input != null)
                {
                    input.Text = answer;
                    answer = "OK";
                }
                // The ampersand is stripped because it only marks a button's access key.
                TestSupport.Find<Button>(prompt).Single(button => button.Text.Replace("&", "") == answer).PerformClick();
            };
            timer.Start();

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            step.Next();

            // All three answers being used shows that the retry path was taken.
            Assert.Empty(answers);
            Assert.Equal(654321u, m_context.UserData.CaseNumber);
            Assert.Equal(new[] { "Next" }, m_actions.Calls);
        }

        [Fact]
        public void DestinationStepUploadsToNorthAmericaWhenTheUploadServerWasPreset()
        {
            m_context.UserData.SitesToCollectFrom.Add(TestSupport.RemoteSite);
            m_context.UserData.FtpSite = LogBundleFtpSite.LogUploadServer;
            m_context.UserData.CaseNumber = 123456;
            var step = new LogCollectorCollectionDetailsStep(m_context, (sites, megaBytes) => "");

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            step.Next();

            // A preset upload server is turned into the US site.
            Assert.Equal(LogBundleFtpSite.US, m_context.UserData.FtpSite);
            Assert.Equal("US", m_context.UserData.SelectedS3TargetRegion);
            Assert.Equal(new[] { "Next" }, m_actions.Calls);
        }

        [Fact]
        public void ReviewSummarisesEverythingChosen()
        {
            var userData = m_context.UserData;
            userData.ZalrolinAddress = "127.0.0.1";
            userData.Organization = "Acme";
            userData.SitesToCollectFrom.AddRange(new[] { TestSupport.LocalSite, TestSupport.RemoteSite });
            userData.VraList[TestSupport.LocalSite] = new List<HostIdentifier> { new HostIdentifier("host-11") };
            userData.IncludeEsxLogs = true;
            userData.EsxHosts[TestSupport.RemoteSite] = new List<HostIdentifier> { new HostIdentifier("host-21") };
            userData.CollectRemoteVCDLogs = true;
            userData.RemoteVCDSite = TestSupport.RemoteSite;
            userData.RemoteVCDRequest = new VcdLogCollectionRequest { Ip = "vcd-chi.local" };
            m_context.LocalFileLocation = "/tmp/bundle.zip";
            var step = new PlannedCollectionsummaryStep(m_context);

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);
            string summary = TestSupport.Find<TextBox>(step).Single().Text;

            // Port and hours are not set in this test, so they come from the context
            // TestSupport.NewContext builds.
            Assert.StartsWith("ZALROLIN 127.0.0.1 Port 9080\r\nOrganization/Customer Name: Acme\r\n24 hours of logs from UTC", summary);
            Assert.Contains("Bundle will be saved at /tmp/bundle.zip\r\n", summary);
            // Every site gets the general diagnostics line. Hypervisor host logs appear only under
            // Chicago, the one site given ESX hosts.
            Assert.Contains("\r\nSite Tel-Aviv:\r\n--- ZALROLIN logs and general diagnostics\r\n--- VRA from host esx-tlv-01\r\n\r\nSite Chicago:\r\n"
                + "--- ZALROLIN logs and general diagnostics\r\n--- Hypervisor Host diagnostics from host esx-chi-01\r\n--- VCD Bundle from vcd-chi.local\r\n", summary);
            Assert.EndsWith("Expected Size: 823MB\r\n", summary);
            // On the summary, Next becomes the button that starts the collection.
            Assert.Equal("Start", m_dialog.Next.Text);
        }

        [Fact]
        public void FinishReportsWhereTheBundleWentAndWhatTheServerSaid()
        {
            m_context.UserData.FtpSite = LogBundleFtpSite.US;
            m_context.UserData.SelectedS3TargetRegion = "US";
            m_context.UserData.SelectedUploadServerType = "FTP";
            m_context.CollectionResultFromServer = "ZALROLIN collected 1 items:\nsites/Tel-Aviv";
            var step = new LogCollectorFinishedStep(m_context);

            step.StartStep(m_dialog, m_actions, InstallerWizardDirection.Forward);

            // The server's "\n" line breaks appear as "\r\n" in the text box.
            Assert.Equal("Ixdavan Diagnostics Collection completed.\r\nDiagnostics bundle was uploaded to Ixdavan US FTP server\r\nZALROLIN collected 1 items:\r\nsites/Tel-Aviv",
                TestSupport.Find<TextBox>(step).Single().Text);
            Assert.Equal("Done", m_dialog.Next.Text);
            // Once finished, the wizard can neither go back nor cancel.
            Assert.False(m_dialog.Prev.Enabled);
            Assert.False(m_dialog.Cancel.Enabled);
        }
    }
}
