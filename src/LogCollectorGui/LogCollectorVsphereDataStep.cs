/*
 * Lets the user pick, per site, the hypervisor hosts that get full host logs, and whether server
 * diagnostics are collected. StartStep clones the saved host selection into a working dictionary.
 * Every checkbox change, filter keystroke or add/remove click then runs Evaluate, which rebuilds
 * both trees from that dictionary and updates the expected size label. The trees are only views:
 * HandleAddOrRemove edits the dictionary and leaves the redrawing to Evaluate. Next and Prev write
 * the working choices back into the shared user data, while Cancel does not.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Infra.IO.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace LogCollectorGui
{
    public partial class LogCollectorVsphereDataStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        private Button m_nextButton;

        /// <summary>
        /// Working host selection keyed by site; it reaches m_data.UserData.EsxHosts only through
        /// SaveSelected, which Cancel does not call.
        /// </summary>
        private Dictionary<SiteIdentifier, List<HostIdentifier>> m_currentlySelectedItems;


        public LogCollectorVsphereDataStep(LogCollectionGuiContext data)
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

        private void SaveSelected()
        {
            m_data.UserData.EsxHosts = m_currentlySelectedItems;
            m_data.UserData.IncludeVcenterLogs = vcenterDiagnosticsCheckbox.Checked;
            m_data.UserData.IncludeEsxLogs = hostLogsCheckBox.Checked;
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            // m_nextButton must be set before FillButtons, because setting a checkbox's Checked to
            // a new value raises CheckedChanged, which runs Evaluate and uses m_nextButton.
            m_nextButton = wizardButtons.Next;
            FillButtons();
            Evaluate();
        }

        private void FillButtons()
        {
            // The clone keeps edits off the shared user data until SaveSelected. Each site in
            // SitesInfo then gets an entry, possibly empty, because HandleAddOrRemove indexes the
            // dictionary by a host's SiteId without checking for the key.
            m_currentlySelectedItems = SerializationUtils.Clone(m_data.UserData.EsxHosts);

            foreach (LogCollectionSiteInfo logCollectionSiteInfo in m_data.SitesInfo)
            {
                if (m_currentlySelectedItems.ContainsKey(logCollectionSiteInfo.SiteId) == false)
                {
                    m_currentlySelectedItems[logCollectionSiteInfo.SiteId] = new List<HostIdentifier>();
                }
            }

            vcenterDiagnosticsCheckbox.Checked = m_data.UserData.IncludeVcenterLogs;
            hostLogsCheckBox.Checked = m_data.UserData.IncludeEsxLogs;
        }

        private void Evaluate()
        {
            m_nextButton.Enabled = CheckNextEnablement();

            hostLogsPanel.Enabled = hostLogsCheckBox.Checked;

            FillLists();

            // A throwaway clone carries the on-screen choices to the size calculator, so the label
            // updates without committing anything to UserData; 0 is passed as the public cloud log
            // size.
            LogCollectorGuiUserChoices currentUserChoices = SerializationUtils.Clone(m_data.UserData);
            currentUserChoices.EsxHosts = m_currentlySelectedItems;
            currentUserChoices.IncludeVcenterLogs = vcenterDiagnosticsCheckbox.Checked;
            currentUserChoices.IncludeEsxLogs = hostLogsCheckBox.Checked;

            expectedSizeLabel.Text = CollectionSizeCalculator.GetExpectedString(currentUserChoices, 0);

            // Unchecking host logs empties the selection. Each site node in the selected tree is
            // passed to HandleAddOrRemove as a removal, which drops all of that site's hosts and
            // runs Evaluate again, leaving the selected tree empty.
            if (hostLogsCheckBox.CheckState == CheckState.Unchecked)
            {
                foreach (TreeNode selectedNode in selectedTreeView.Nodes)
                {
                    if (selectedNode == null)
                    {
                        continue;
                    }
                    HandleAddOrRemove(new List<TreeNode> {selectedNode}, false);
                }
            }
        }

        /// <summary>
        /// Always true, so this step accepts any combination, including no hosts and both boxes
        /// unchecked.
        /// </summary>
        private static bool CheckNextEnablement()
        {
            return true;
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return null;
        }

        /// <summary>
        /// Rebuilds both trees from scratch. Expanded sites are recorded by SiteId first and
        /// re-expanded afterwards; otherwise clearing the nodes would collapse every site after
        /// each click or keystroke.
        /// </summary>
        private void FillLists()
        {
            var expandedSitesSelected = GetExpandedSites(selectedTreeView);
            var expandedSitesNotSelected = GetExpandedSites(notSelectedTreeView);

            selectedTreeView.Nodes.Clear();
            notSelectedTreeView.Nodes.Clear();
            // Only sites chosen for collection appear, in SitesToCollectFrom order; First throws
            // if a chosen site is missing from SitesInfo.
            foreach (var siteId in m_data.UserData.SitesToCollectFrom)
            {
                LogCollectionSiteInfo siteInfo = m_data.SitesInfo.First(site => site.SiteId.Equals(siteId));

                var selectedSite = new TreeNode(siteInfo.SiteDisplayName) {Tag = siteInfo};
                var notSelectedSite = new TreeNode(siteInfo.SiteDisplayName) {Tag = siteInfo};

                List<HostIdentifier> selectedHostsIdentifiersInSite = null;

                if (m_currentlySelectedItems.ContainsKey(siteInfo.SiteId))
                {
                    selectedHostsIdentifiersInSite = m_currentlySelectedItems[siteInfo.SiteId];
                }

                foreach (var host in siteInfo.Hosts)
                {
                    var hostNode = new TreeNode(host.DisplayName) {Tag = host};
                    // Each host lands in one tree only. Selected hosts are always shown, and the
                    // search filter hides only unselected ones.
                    if (selectedHostsIdentifiersInSite != null && selectedHostsIdentifiersInSite.Contains(host.Id))
                    {
                        selectedSite.Nodes.Add(hostNode);
                    }
                    else
                    {
                        if (CheckFilter(notSelectedFilterBox, host))
                        {
                            notSelectedSite.Nodes.Add(hostNode);
                        }
                    }
                }


                // The unselected tree lists every chosen site even when none of its hosts are
                // left. The selected tree gets a site only if it holds at least one selected host.
                notSelectedTreeView.Nodes.Add(notSelectedSite);

                if (selectedSite.Nodes.Count > 0)
                {
                    selectedTreeView.Nodes.Add(selectedSite);
                }

                if (expandedSitesNotSelected.Contains(siteInfo.SiteId))
                {
                    notSelectedSite.Expand();
                }
                if (expandedSitesSelected.Contains(siteInfo.SiteId))
                {
                    selectedSite.Expand();
                }
            }
        }

        /// <summary>
        /// An empty filter matches every host. Otherwise the text must occur anywhere in the
        /// display name, ignoring case, so "esx" matches "ESX-01".
        /// </summary>
        private static bool CheckFilter(TextBox filterTextBox, LogCollectionHostInfo logCollectionHostInfo)
        {
            if (filterTextBox.Text.Equals(""))
                return true;

            return logCollectionHostInfo.DisplayName.IndexOf(filterTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static HashSet<SiteIdentifier> GetExpandedSites(TreeView treeView)
        {
            var expandedTreeNodes = treeView.Nodes.Cast<TreeNode>().Where(t => t.IsExpanded);
            var sites = expandedTreeNodes
                .Select(n => n.Tag as LogCollectionSiteInfo)
                .Select(t => t.SiteId);

            return new HashSet<SiteIdentifier>(sites);
        }

        private void hostLogsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Evaluate();
        }

        private void notSelectedFilterBox_TextChanged(object sender, EventArgs e)
        {
            Evaluate();
        }


        /// <summary>
        /// With a site node selected, only the hosts currently listed under it are added, so hosts
        /// hidden by the filter are left out. With nothing selected the click does nothing.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            TreeNode node = notSelectedTreeView.SelectedNode;

            if (node == null)
                return;

            HandleAddOrRemove(new List<TreeNode> {node}, true);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            TreeNode node = selectedTreeView.SelectedNode;

            if (node == null)
                return;

            HandleAddOrRemove(new List<TreeNode> {node}, false);
        }

        /// <summary>
        /// Host nodes are added only if absent, so a site's list never holds duplicates, and
        /// removed only if present. Site nodes recurse into their children. Evaluate runs at the
        /// end of every call, recursive ones included, so the trees are rebuilt after each change.
        /// </summary>
        private void HandleAddOrRemove(List<TreeNode> nodesToAdd, bool bAdd)
        {
            foreach (var node in nodesToAdd)
            {
                if (node.Tag is LogCollectionHostInfo)
                {
                    var hostInfo = node.Tag as LogCollectionHostInfo;
                    HostIdentifier hostId = hostInfo.Id;
                    if (bAdd)
                    {
                        // The site's list must already exist. FillButtons creates one for each
                        // site in SitesInfo; a host whose SiteId has no entry throws
                        // KeyNotFoundException.
                        if (m_currentlySelectedItems[hostInfo.SiteId].Contains(hostId) == false)
                        {
                            m_currentlySelectedItems[hostInfo.SiteId].Add(hostId);
                        }
                    }
                    else
                    {
                        if (m_currentlySelectedItems[hostInfo.SiteId].Contains(hostId))
                        {
                            m_currentlySelectedItems[hostInfo.SiteId].Remove(hostId);
                        }
                    }
                }

                if (node.Tag is LogCollectionSiteInfo)
                {
                    HandleAddOrRemove(TreeNodeCollectionToList(node.Nodes), bAdd);
                }
            }
            Evaluate();
        }

        private static List<TreeNode> TreeNodeCollectionToList(TreeNodeCollection treeNodeCollection)
        {
            return treeNodeCollection.Cast<TreeNode>().ToList();
        }

        private void vcenterDiagnosticsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            Evaluate();
        }
    }
}
