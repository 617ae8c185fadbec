using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace InstallerInfra
{
    /// <summary>
    /// The wizard's window: the step names down the side with the current one in bold, the
    /// current step's view, and the Back, Next and Cancel buttons. WizardFlowController decides
    /// what the buttons do.
    /// </summary>
    public partial class MainWizardDialog : Form, IWizardButtons
    {
        public MainWizardDialog(bool topMost)
        {
            InitializeComponent();
            TopMost = topMost;
        }

        public Button Next
        {
            get { return nextButton; }
        }

        public Button Prev
        {
            get { return prevButton; }
        }

        public Button Cancel
        {
            get { return cancelButton; }
        }

        /// <summary>
        /// Runs when the user cancels the wizard, before it ends.
        /// </summary>
        internal IWizardActions CancelWizardAction { get; private set; }

        public void SetCancelWizardAction(IWizardActions cancelWizardAction)
        {
            CancelWizardAction = cancelWizardAction;
        }

        internal void SetStepNames(IEnumerable<string> stepNames)
        {
            stepNamesPanel.Controls.Clear();
            foreach (string stepName in stepNames)
            {
                stepNamesPanel.Controls.Add(new Label { Text = stepName, AutoSize = true, Margin = new Padding(3, 6, 3, 6) });
            }
        }

        internal void ShowStep(UserControl view, string currentStepName)
        {
            foreach (Label stepNameLabel in stepNamesPanel.Controls)
            {
                stepNameLabel.Font = new Font(Font, stepNameLabel.Text == currentStepName ? FontStyle.Bold : FontStyle.Regular);
            }
            stepPanel.Controls.Clear();
            stepPanel.Controls.Add(view);
        }
    }
}
