/*
 * Wizard step where the user ticks which available sites to collect from. Each time the step
 * starts it refills the list from the shared context's site info, pre-ticking sites already in
 * SitesToCollectFrom, and takes the wizard's Next button to keep it enabled only while at least
 * one site is ticked. On Next the ticked sites are written back to the context before control
 * passes on to the wizard actions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixdavan.Zalrolin.Common.LogCollection;
using InstallerInfra;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace LogCollectorGui
{
    public partial class LogCollectorSiteSelectionStep : UserControl, IGuiWizardStep, IWizardActions
    {
        /// <summary>
        /// Set in StartStep; Next, Prev and Cancel depend on StartStep having run first.
        /// </summary>
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        private Button m_nextButton;

        public LogCollectorSiteSelectionStep(LogCollectionGuiContext data)
        {
            this.InitializeComponent();
            m_data = data;
        }

        public void Next()
        {
            // The selection is stored before advancing, so later steps read the updated list.
            m_data.UserData.SitesToCollectFrom = GetSelectedSites();

            m_wizardActions.Next();
        }
        

        /// <summary>
        /// The cast holds because FillButtons adds only
        /// GraphicObjectWrapper&lt;LogCollectionSiteInfo&gt; items to the list.
        /// </summary>
        private List<SiteIdentifier> GetSelectedSites()
        {
            var sitesToCollectFronm = new List<SiteIdentifier>();
            foreach (var item in siteSelectioncheckedListBox.CheckedItems.Cast<GraphicObjectWrapper<LogCollectionSiteInfo>>())
            {
                var logCollectionSiteInfo = item.Value;

                sitesToCollectFronm.Add(logCollectionSiteInfo.SiteId);
            }
            return sitesToCollectFronm;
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
            // The Next button is kept so the check-state handlers can toggle it later.
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;

            // The list is rebuilt each time the step is shown, so earlier ticks survive backward
            // navigation only through SitesToCollectFrom.
            FillButtons();
            EvaluateNextButton();
        }

        private void FillButtons()
        {
            siteSelectioncheckedListBox.Items.Clear();
            foreach (var siteInfo in m_data.SitesInfo)
            {
                // Unavailable sites are never shown, so they cannot be selected.
                if (siteInfo.IsSiteAvailable == false)
                    continue;

                var checkedItem = m_data.UserData.SitesToCollectFrom.Contains(siteInfo.SiteId);
                var item = new GraphicObjectWrapper<LogCollectionSiteInfo>(siteInfo, siteInfo.SiteDisplayName);

                // Just here in case we do backwards navigation...
                this.siteSelectioncheckedListBox.Items.Add(item, checkedItem);
            }
        }

        private void EvaluateNextButton(ItemCheckEventArgs e = null)
        {
            m_nextButton.Enabled = CheckNextEnablement(e);
        }

        /// <summary>
        /// ItemCheck fires before CheckedIndices is updated, so the pending change in e is applied
        /// by hand. Example: indices [0, 2] are checked and index 2 is being unchecked, which
        /// leaves [0], a count of 1, so the button stays enabled. Unchecking the only checked item
        /// leaves 0 and disables it.
        /// </summary>
        private bool CheckNextEnablement(ItemCheckEventArgs e = null)
        {
            var checkdIndexes = this.siteSelectioncheckedListBox.CheckedIndices.Cast<int>().ToList();

            if (e != null)
            {
                // e.Index is the zero-based index of the item whose check state is changing..(0/1)
                // e.CurrentValue represents the current check state of this item (0/1/2)
                // e.NewValue denotes the new check state of this item..(0/1)

                if (e.NewValue == CheckState.Checked)
                {
                    // if at least one is checked we are Ok to move along..
                    return true;
                }
                else if (e.NewValue == CheckState.Unchecked)
                {
                    checkdIndexes.RemoveAll(x => x == e.Index);
                }
            }
            return checkdIndexes.Count > 0;
        }
        
        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return "Customize";
        }

        private void siteSelectioncheckedListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no event args, this uses CheckedIndices exactly as it stands.
            this.EvaluateNextButton();
        }

        private void siteSelectioncheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            EvaluateNextButton(e);
        }
    }
}
