/*
 * Shows a read-only text review of everything the user chose before collection starts. StartStep
 * renames the wizard's Next button to "Start" and rebuilds the text from the shared user data each
 * time the step is shown, also writing it to the log. The text has a header with the ZALROLIN
 * endpoint, organization, time window and bundle destination. One block per chosen site follows,
 * listing general, VRA, host and VCD items, and the expected bundle size comes last. The step
 * changes no data, so its navigation methods only pass through.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace LogCollectorGui
{
    public partial class PlannedCollectionsummaryStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private Button m_nextButton;
        private readonly LogCollectionGuiContext m_data;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public PlannedCollectionsummaryStep(LogCollectionGuiContext data)
        {
            InitializeComponent();
            m_data = data;
        }

        public void Next()
        {
            m_wizardActions.Next();
        }

        public void Prev()
        {
            m_wizardActions.Prev();
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;
            m_nextButton.Text = "Start";
            // Rebuilt on every StartStep, so changes made after going back to earlier steps show
            // up here.
            FillButtons();
            EvaluateNextButton();
        }

        private void FillButtons()
        {

            // The text is built with "\n" only, but a multiline TextBox needs "\r\n" to break
            // lines. The conversion is done once here, so the log also receives the converted
            // text.
            string summaryString = FixNewLines(CreateSummaryText());
            s_logger.Info("Collection Summary:");
            s_logger.Info(summaryString);
            summaryTextBox.Text = summaryString;
        }

        private string CreateSummaryText()
        {
            LogCollectorGuiUserChoices userChoices = m_data.UserData;

            StringBuilder summary = CreateHeaderText(userChoices);

            // Sites appear in SitesToCollectFrom order; First throws InvalidOperationException if
            // a chosen site has no entry in SitesInfo. Each block starts with "\n", which leaves a
            // blank line between sites.
            foreach (SiteIdentifier siteId in userChoices.SitesToCollectFrom)
            {
                LogCollectionSiteInfo logCollectionSiteInfo = m_data.SitesInfo.First(site => site.SiteId.Equals(siteId));
                summary.Append(String.Format("\nSite {0}:\n", logCollectionSiteInfo.SiteDisplayName));
                summary.Append("--- ZALROLIN logs and general diagnostics\n");
                summary.Append(CreateSummaryVraText(userChoices, siteId, logCollectionSiteInfo));
                summary.Append(CreateSummaryEsxText(userChoices, siteId, logCollectionSiteInfo));
                summary.Append(CreateSummaryVcdText(userChoices, siteId, logCollectionSiteInfo));
            }

            // This sums over the sites chosen only. For example, chosen sites reporting 1000 KB and
            // 500 KB pass 1500 to the size calculator.
            long publicCloudLogsSizeInKb = m_data.SitesInfo.Where(a => userChoices.SitesToCollectFrom.Contains(a.SiteId)).Sum(a => a.PublicCloudLogsSizeInKb);
            // Unlike the hypervisor data step, which passes 0, this call includes the chosen
            // sites' total public cloud log size.
            summary.Append("\n" + CollectionSizeCalculator.GetExpectedString(userChoices, publicCloudLogsSizeInKb) + "\n");
            return summary.ToString();
        }

        private static string CreateSummaryVcdText(LogCollectorGuiUserChoices userChoices, SiteIdentifier siteId, LogCollectionSiteInfo logCollectionSiteInfo)
        {
            // A local site reports the local VCD request when its flag is set and a request
            // exists. A remote site reports only if it is the one RemoteVCDSite names, so at most
            // one remote site gets this line. Every other case yields an empty string.
            if (logCollectionSiteInfo.IsLocal)
            {
                if (userChoices.CollectLocalVCDLogs && userChoices.LocalVCDRequest != null)
                {
                    return String.Format("--- VCD Bundle from {0}\n", userChoices.LocalVCDRequest.Ip);
                }
            }
            else
            {
                if (userChoices.CollectRemoteVCDLogs && userChoices.RemoteVCDSite != null && siteId.Equals(userChoices.RemoteVCDSite))
                {
                    return String.Format("--- VCD Bundle from {0}\n", userChoices.RemoteVCDRequest.Ip);
                }
            }
            return String.Empty;
        }

        private static string CreateSummaryEsxText(LogCollectorGuiUserChoices userChoices, SiteIdentifier siteId, LogCollectionSiteInfo logCollectionSiteInfo)
        {
            // Host lines need both IncludeEsxLogs and an entry for the site. Ids not found among
            // the site's hosts are skipped, and an empty list gives an empty string.
            if (userChoices.IncludeEsxLogs && userChoices.EsxHosts.ContainsKey(siteId))
            {
                var sb = new StringBuilder();
                var hostIdsInSite = userChoices.EsxHosts[siteId];
                foreach (HostIdentifier hostId in hostIdsInSite)
                {
                    var logCollectionHostInfo = logCollectionSiteInfo.Hosts.FirstOrDefault(h => h.Id.Equals(hostId));
                    if (logCollectionHostInfo != null)
                        sb.Append("--- Hypervisor Host diagnostics from host " + logCollectionHostInfo.DisplayName + "\n");
                }
                return sb.ToString();
            }
            return String.Empty;
        }

        private static string CreateSummaryVraText(LogCollectorGuiUserChoices userChoices, SiteIdentifier siteId, LogCollectionSiteInfo logCollectionSiteInfo)
        {
            // An entry in VraList takes precedence. A public cloud site with an entry gets
            // per-host lines, or none if the list is empty, rather than the fixed local-site line.
            // A site with no entry that is not public cloud gets nothing.
            if (userChoices.VraList.ContainsKey(siteId))
            {
                var sb = new StringBuilder();
                var hostIdsInSite = userChoices.VraList[siteId];
                foreach (HostIdentifier hostId in hostIdsInSite)
                {
                    var logCollectionHostInfo = logCollectionSiteInfo.Hosts.FirstOrDefault(h => h.Id.Equals(hostId));
                    if (logCollectionHostInfo != null)
                        sb.Append(String.Format("--- VRA from host {0}\n", logCollectionHostInfo.DisplayName));
                }
                return sb.ToString();
            }
            else if (logCollectionSiteInfo.IsPublicCloud)
            {
                return "--- VRA logs from local site\n";
            }
            return String.Empty;
        }

        private StringBuilder CreateHeaderText(LogCollectorGuiUserChoices userChoices)
        {
            // StartTime and EndTime are printed unchanged under the UTC label, next to ToLocalTime
            // conversions that use the time zone of the machine running this code.
            DateTime startTime = userChoices.StartTime.ToLocalTime();
            DateTime endTime = userChoices.EndTime.ToLocalTime();
            var sb = new StringBuilder();

            sb.Append(String.Format("ZALROLIN {0} Port {1}\n", userChoices.ZalrolinAddress, userChoices.ZalrolinPort));
            sb.Append(String.Format("Organization/Customer Name: {0}\n", userChoices.Organization));
            sb.Append(String.Format("{0} hours of logs from UTC {1} (ZALROLIN OS Time {2}) until UTC {3} (ZALROLIN OS Time {4})\n",
                userChoices.NumberOfHoursToCollect, userChoices.StartTime, startTime, userChoices.EndTime, endTime));

            // A non-null FtpSite selects the upload description; otherwise the local save path of
            // the bundle is shown.
            if (userChoices.FtpSite != null)
            {
                sb.Append(GetUploadInfoStringForDisplay(userChoices));
            }
            else
            {
                sb.Append(String.Format("Bundle will be saved at {0}\n", m_data.LocalFileLocation));
            }
            sb.Append("\n");
            return sb;
        }

        private static string GetUploadInfoStringForDisplay(LogCollectorGuiUserChoices userChoices)
        {
            string uploadChoice = userChoices.SelectedUploadServerType;
            string protocol = "";
            // Only the Ixdavan server type gets a protocol suffix, such as " (HTTPS)". Any
            // protocol other than HTTPS is shown as FTP.
            if (LogBundleSupportedUploadServer.Ixdavan.ToString().Equals(uploadChoice))
            {
                protocol = userChoices.UploadProtocol == LogBundleUploadProtocol.HTTPS ? "HTTPS" : "FTP";
                protocol = " (" + protocol + ")";
            }

            // For example, with the Ixdavan type and HTTPS the line ends "Ixdavan Server (HTTPS)",
            // while any other type ends in "Server" with no suffix; SelectedS3TargetRegion fills
            // the slot before the type.
            return String.Format("Bundle will be automatically uploaded to Ixdavan {0} {1} Server{2}\n", userChoices.SelectedS3TargetRegion, uploadChoice, protocol);
        }

        private static string FixNewLines(string orig)
        {
            return orig.Replace("\n", "\r\n");
        }

        private void EvaluateNextButton()
        {
            m_nextButton.Enabled = CheckNextEnablement();
        }

        /// <summary>
        /// Always true, so Start is never disabled on this step.
        /// </summary>
        private static bool CheckNextEnablement()
        {
            return true;
        }

        public System.Windows.Forms.UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            // Gives this step the name "Review", whereas the hypervisor data step returns null.
            return "Review";
        }
    }
}
