using System.Windows.Forms;

namespace InstallerInfra
{
    public interface IGuiWizardStep
    {
        /// <summary>
        /// Called each time the step is shown. The step moves the wizard on through
        /// wizardActions.
        /// </summary>
        void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection);

        UserControl GetView();

        /// <summary>
        /// The name listed at the wizard's side, or null for a step that belongs to the named
        /// step before it.
        /// </summary>
        string GetOptionalStepName();
    }
}
