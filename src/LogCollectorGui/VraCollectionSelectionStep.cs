/*
 * Shows a wizard step where the user moves installed hosts between two site-grouped trees, "not
 * selected" and "selected", and stores the chosen host ids per site in the shared context.
 * StartStep takes a Clone of the stored per-site host lists as a working dictionary and adds an
 * empty entry for every known site. FillLists then rebuilds both trees from that dictionary after
 * each add, remove or filter change, keeping each site's expanded state and refreshing the
 * expected-size label. Next and Prev write the working dictionary back before passing control on,
 * while Cancel passes on without saving. A small IWizardActions class forwards only Cancel to a
 * supplied function.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using InstallerInfra;
using LogCollectorGui.Properties;
using Ixdavan.Infra.IO.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace LogCollectorGui
{
    public class VraCollectionSelectionStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;

        private Button m_nextButton;

        /// <summary>
        /// Working selection: site id to the ids of hosts chosen for VRA collection. FillLists
        /// reads it, HandleAddOrRemove changes it, and SaveSelected publishes it.
        /// </summary>
        private Dictionary<SiteIdentifier, List<HostIdentifier>> m_currentlySelectedItems;

        private Button addButton;
        private Button removeButton;
        private TreeView notSelectedTreeView;
        private TreeView selectedTreeView;
        private TextBox notSelectedFilterBox;
        private Label expectedSizeLabel;
        private Label label2;
        private Label label1;
        private IContainer components = null;
      
        public VraCollectionSelectionStep(
            LogCollectionGuiContext data)            
        {
            InitializeComponent();
            m_data = data;         
        }

        public void Next()
        {
            SaveSelected();
            // Saving first means the next step sees the choices made here; Cancel skips this.
            m_wizardActions.Next();
        }

        public void Prev()
        {
            SaveSelected();
            m_wizardActions.Prev();
        }

        private void SaveSelected()
        {
            // Hands over the working dictionary object itself; StartStep replaces the field with a
            // fresh Clone on the next visit.
            m_data.UserData.VraList = m_currentlySelectedItems;
        }

        public void Cancel()
        {
            m_wizardActions.Cancel();
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;
            // Edits go to the Clone's result rather than to UserData, so the stored list changes
            // only when SaveSelected runs.
            m_currentlySelectedItems = m_data.UserData.VraList.Clone();
            // Must run before ExpandAll, because FillLists clears and rebuilds both trees.
            FillButtons();
            selectedTreeView.ExpandAll();
            notSelectedTreeView.ExpandAll();
            EvaluateNextButton();
        }

        private void FillButtons()
        {
            // Every known site gets an entry, so the dictionary lookups in FillLists and
            // HandleAddOrRemove can't throw KeyNotFoundException.
            foreach (var siteInfo in m_data.SitesInfo)
            {
                if (!m_currentlySelectedItems.ContainsKey(siteInfo.SiteId))
                {
                    m_currentlySelectedItems[siteInfo.SiteId] = new List<HostIdentifier>();
                }
            }
            FillLists();
        }

        private void FillLists()
        {
            // Expansion is read before the trees are cleared, so a rebuild doesn't collapse site
            // nodes the user had opened.
            HashSet<SiteIdentifier> selectedExpandedSites = GetExpandedSites(selectedTreeView);
            HashSet<SiteIdentifier> notSelectedExpandedSites = GetExpandedSites(notSelectedTreeView);

            selectedTreeView.Nodes.Clear();
            notSelectedTreeView.Nodes.Clear();

            foreach (var siteId in m_data.UserData.SitesToCollectFrom)
            {
                // First throws if a site chosen for collection has no entry in SitesInfo.
                var siteInfo = m_data.SitesInfo.First(site => site.SiteId.Equals(siteId));

                TreeNode selectedSiteNode = new TreeNode(siteInfo.SiteDisplayName) { Tag = siteInfo };

                TreeNode notSelectedSiteNode = new TreeNode(siteInfo.SiteDisplayName) { Tag = siteInfo };

                var selectedHosts = m_currentlySelectedItems[siteInfo.SiteId];

                foreach (var hostInfo in siteInfo.Hosts)
                {

                    // Hosts that aren't installed never appear in either tree, though their ids
                    // can stay in the working dictionary.
                    if (!hostInfo.IsInstalled)
                    {
                        continue;
                    }


                    TreeNode hostNode = new TreeNode(hostInfo.DisplayName) { Tag = hostInfo };

                    if (selectedHosts.Contains(hostInfo.Id))
                    {
                        selectedSiteNode.Nodes.Add(hostNode);
                    }
                    else
                    {
                        // The search box filters only the not-selected tree; selected hosts are
                        // always shown.
                        if (CheckFilter(notSelectedFilterBox, hostInfo))
                            notSelectedSiteNode.Nodes.Add(hostNode);
                    }
                }

                // A site node is always added on the left, even with no hosts left, but on the
                // right only when it has a selected host.
                notSelectedTreeView.Nodes.Add(notSelectedSiteNode);

                if (selectedSiteNode.Nodes.Count > 0)
                    selectedTreeView.Nodes.Add(selectedSiteNode);

                if (notSelectedExpandedSites.Contains(siteInfo.SiteId))
                    notSelectedSiteNode.Expand();

                if (selectedExpandedSites.Contains(siteInfo.SiteId))
                    selectedSiteNode.Expand();
            }

            // The estimate uses a Clone of UserData that carries the unsaved selection, so the
            // label shows current choices without writing to UserData.
            var userChoice = m_data.UserData.Clone();
            userChoice.VraList = m_currentlySelectedItems;
            // Public cloud log sizes are summed over the sites being collected from only.
            var allLogsInKb = m_data.SitesInfo.Where(a => userChoice.SitesToCollectFrom.Contains(a.SiteId)).Sum(a => a.PublicCloudLogsSizeInKb);
            expectedSizeLabel.Text = CollectionSizeCalculator.GetExpectedString(userChoice, allLogsInKb);
        }

        private static bool CheckFilter(TextBox filterTextBox, LogCollectionHostInfo logCollectionHostInfo)
        {
            // An empty filter matches every host.
            if (filterTextBox.Text.Equals("")) return true;
            // Case-insensitive substring match; the filter "esx" matches a host named
            // "Prod-ESX-01".
            return logCollectionHostInfo.DisplayName.IndexOf(filterTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static HashSet<SiteIdentifier> GetExpandedSites(TreeView treeView)
        {
            // Only top-level nodes are read, and their Tag is cast to site info, which FillLists
            // guarantees.
            var expandedNodes = treeView.Nodes.Cast<TreeNode>()
                .Where(t => t.IsExpanded);

            var expandedSites = expandedNodes
                .Select(n => n.Tag as LogCollectionSiteInfo)
                .Select(t => t.SiteId);

            return new HashSet<SiteIdentifier>(expandedSites);
        }

        private void EvaluateNextButton()
        {
            m_nextButton.Enabled = CheckNextEnablement();
        }

        private bool CheckNextEnablement()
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

        private void addButton_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = notSelectedTreeView.SelectedNode;
            // With no node highlighted, the click does nothing.
            if (selectedNode == null) return;
            HandleAddOrRemove(new List<TreeNode>() { selectedNode }, true);
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = selectedTreeView.SelectedNode;
            if (selectedNode == null) return;
            HandleAddOrRemove(new List<TreeNode>() { selectedNode }, false);

        }

        /// <summary>
        /// A host node adds or removes its own id; a site node recurses into its children, so only
        /// the hosts shown under it, after filtering, are affected. Each call, including recursive
        /// ones, ends by rebuilding the trees.
        /// </summary>
        private void HandleAddOrRemove(List<TreeNode> nodesToAdd, bool bAdd)
        {
            foreach (var node in nodesToAdd)
            {
                if (node.Tag is LogCollectionHostInfo)
                {
                    var hostInfo = node.Tag as LogCollectionHostInfo;
                    var hostId = hostInfo.Id;
                    if (bAdd)
                    {
                        // The Contains check keeps each site's list free of duplicate ids.
                        if (!m_currentlySelectedItems[hostInfo.SiteId].Contains(hostId))
                        {
                            m_currentlySelectedItems[hostInfo.SiteId].Add(hostId);
                        }
                    }
                    else
                    {
                        // Removing an id that isn't present is skipped.
                        if (m_currentlySelectedItems[hostInfo.SiteId].Contains(hostId))
                        {
                            m_currentlySelectedItems[hostInfo.SiteId].Remove(hostId);
                        }
                    }
                }
                if (node.Tag is LogCollectionSiteInfo)
                {
                    // The children are copied to a list first, because the inner FillLists clears
                    // the trees while this loop is still running.
                    HandleAddOrRemove(TreeNodeCollectionToList(node.Nodes), bAdd);
                }
            }
            FillLists();
        }

        private static List<TreeNode> TreeNodeCollectionToList(TreeNodeCollection treeNodeCollection)
        {
            // Copying into a List keeps iteration independent of later changes to the tree's own
            // collection.
            return treeNodeCollection.Cast<TreeNode>().ToList();
        }

        private void notSelectedFilterBox_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke rebuilds both trees, so the left-hand tree always matches the current
            // filter text.
            FillLists();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called from Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.notSelectedTreeView = new TreeView();
            this.selectedTreeView = new TreeView();
            this.notSelectedFilterBox = new TextBox();
            this.expectedSizeLabel = new Label();
            this.label2 = new Label();
            this.removeButton = new Button();
            this.addButton = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // notSelectedTreeView
            // 
            this.notSelectedTreeView.Location = new Point(10, 75);
            this.notSelectedTreeView.Name = "notSelectedTreeView";
            this.notSelectedTreeView.Size = new Size(151, 191);
            this.notSelectedTreeView.TabIndex = 16;
            // 
            // selectedTreeView
            // 
            this.selectedTreeView.Location = new Point(208, 74);
            this.selectedTreeView.Name = "selectedTreeView";
            this.selectedTreeView.Size = new Size(151, 191);
            this.selectedTreeView.TabIndex = 17;
            // 
            // notSelectedFilterBox
            // 
            this.notSelectedFilterBox.Location = new Point(52, 50);
            this.notSelectedFilterBox.Name = "notSelectedFilterBox";
            this.notSelectedFilterBox.Size = new Size(95, 20);
            this.notSelectedFilterBox.TabIndex = 18;
            this.notSelectedFilterBox.TextChanged += new EventHandler(this.notSelectedFilterBox_TextChanged);
            // 
            // expectedSizeLabel
            // 
            this.expectedSizeLabel.AutoSize = true;
            this.expectedSizeLabel.Location = new Point(241, 53);
            this.expectedSizeLabel.Name = "expectedSizeLabel";
            this.expectedSizeLabel.Size = new Size(118, 13);
            this.expectedSizeLabel.TabIndex = 19;
            this.expectedSizeLabel.Text = "Expected Size : 250MB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Search";
            // 
            // removeButton
            // 
            this.removeButton.Image = Resources.minus_button;
            this.removeButton.Location = new Point(171, 150);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new Size(27, 23);
            this.removeButton.TabIndex = 15;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Image = Resources.plus_button;
            this.addButton.Location = new Point(171, 116);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(27, 23);
            this.addButton.TabIndex = 14;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.addButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(321, 26);
            this.label1.TabIndex = 21;
            this.label1.Text = "Select the hosts where the VRAs are installed \r\n to collect VRA diagnostics and lightweight host logs.\r\n";
            // 
            // VraCollectionSelectionStep
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.expectedSizeLabel);
            this.Controls.Add(this.notSelectedFilterBox);
            this.Controls.Add(this.selectedTreeView);
            this.Controls.Add(this.notSelectedTreeView);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Name = "VraCollectionSelectionStep";
            this.Size = new Size(457, 398);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Wizard action sink that ignores Next and Prev and routes Cancel to a supplied callback.
    /// </summary>
    class WizardCancelAction : IWizardActions
    {
        private readonly Func<bool> m_wizardCancelFunc;

        public WizardCancelAction(
            Func<bool> wizardCancelImpl)
        {
            m_wizardCancelFunc = wizardCancelImpl;
        }

        public void Next()
        {
        }

        public void Prev()
        {            
        }

        public void Cancel()
        {
            // The callback's bool result is discarded.
            m_wizardCancelFunc.Invoke();
        }
    }
}
