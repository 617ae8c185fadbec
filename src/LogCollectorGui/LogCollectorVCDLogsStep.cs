/*
 * Lets the user ask for VCD logs from the local site and from one remote site, and keeps those
 * choices in the shared context's UserData. StartStep fills the site list from the non-local sites
 * already chosen for collection, restores the saved values and takes the wizard's Next button.
 * Next and Prev both save before handing over to the wizard, while Cancel does not save. Next
 * stays disabled while a checked choice has a blank address.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Zalrolin.Common.LogCollection;

namespace LogCollectorGui
{
    /// <summary>
    /// Chooses VCD logs: from the local site's VCD server, and from the VCD server of one remote
    /// site that is being collected from. The addresses are kept even when unchecked, so the
    /// next visit shows them again.
    /// </summary>
    public partial class LogCollectorVCDLogsStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        private Button m_nextButton;

        public LogCollectorVCDLogsStep(LogCollectionGuiContext data)
        {
            InitializeComponent();
            m_data = data;
        }

        public void Next()
        {
            SaveSelected();
            m_wizardActions.Next();
        }

        public void Prev()
        {
            SaveSelected();
            m_wizardActions.Prev();
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        private void SaveSelected()
        {
            var userData = m_data.UserData;
            // The cast gives null when the list is empty or nothing is selected.
            var remoteSite = remoteSiteComboBox.SelectedItem as GraphicObjectWrapper<LogCollectionSiteInfo>;
            userData.CollectLocalVCDLogs = localVcdCheckBox.Checked;
            userData.LocalVCDRequest = new VcdLogCollectionRequest { Ip = localVcdAddressTextBox.Text.Trim() };
            // With no remote site selected, remote collection is stored as off even if the box is
            // checked.
            userData.CollectRemoteVCDLogs = remoteVcdCheckBox.Checked && remoteSite != null;
            // The site is null when none is selected, but the address text is still saved below.
            userData.RemoteVCDSite = remoteSite?.Value.SiteId;
            userData.RemoteVCDRequest = new VcdLogCollectionRequest { Ip = remoteVcdAddressTextBox.Text.Trim() };
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;
            var userData = m_data.UserData;

            remoteSiteComboBox.Items.Clear();
            // Only sites that are not local and that the user already chose to collect from are
            // offered.
            foreach (var siteInfo in m_data.SitesInfo.Where(site => !site.IsLocal && userData.SitesToCollectFrom.Contains(site.SiteId)))
            {
                int index = remoteSiteComboBox.Items.Add(new GraphicObjectWrapper<LogCollectionSiteInfo>(siteInfo, siteInfo.SiteDisplayName));
                // The first item is selected by default, and a later item that matches the saved
                // site moves the selection to itself. With sites A and B and B saved, A is
                // selected at index 0 and then B at index 1.
                if (siteInfo.SiteId.Equals(userData.RemoteVCDSite) || index == 0)
                {
                    remoteSiteComboBox.SelectedIndex = index;
                }
            }

            localVcdCheckBox.Checked = userData.CollectLocalVCDLogs;
            localVcdAddressTextBox.Text = userData.LocalVCDRequest?.Ip ?? "";
            // With no remote sites the box is disabled and unchecked, whatever was saved.
            remoteVcdCheckBox.Enabled = remoteSiteComboBox.Items.Count > 0;
            remoteVcdCheckBox.Checked = userData.CollectRemoteVCDLogs && remoteVcdCheckBox.Enabled;
            remoteVcdAddressTextBox.Text = userData.RemoteVCDRequest?.Ip ?? "";
            EvaluateNextButton();
        }

        /// <summary>
        /// A checked choice needs its VCD address.
        /// </summary>
        private void EvaluateNextButton()
        {
            // Trim makes an address of only spaces count as missing, and an unchecked choice needs
            // no address.
            bool localMissing = localVcdCheckBox.Checked && localVcdAddressTextBox.Text.Trim() == "";
            bool remoteMissing = remoteVcdCheckBox.Checked && remoteVcdAddressTextBox.Text.Trim() == "";
            m_nextButton.Enabled = !localMissing && !remoteMissing;
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return null;
        }

        private void choice_Changed(object sender, EventArgs e)
        {
            // m_nextButton stays null until StartStep runs, so changes made before then do not
            // evaluate the button.
            if (m_nextButton != null)
            {
                EvaluateNextButton();
            }
        }
    }
}
