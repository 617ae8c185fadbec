/*
 * Gathers the manager's address and port, the organization, the case number and the hours of logs,
 * and writes them to the shared UserData only on Next. Prev leaves without saving, so edits on
 * this step are lost when going back. StartStep loads the saved values into the controls and takes
 * the Next button, which is enabled only while the address is not blank.
 */
using System;
using System.Windows.Forms;
using InstallerInfra;

namespace LogCollectorGui
{
    /// <summary>
    /// First step: where the virtual manager is, who the logs are for, and how many hours of logs
    /// to collect. The time frame ends when the user presses Next and is kept in UTC.
    /// </summary>
    public partial class ZalrolinConnectionDetailsStep : UserControl, IGuiWizardStep, IWizardActions
    {
        private IWizardActions m_wizardActions;
        private readonly LogCollectionGuiContext m_data;
        private Button m_nextButton;

        /// <summary>
        /// showTimeFrame shows the choice of how many hours of logs to collect.
        /// </summary>
        public ZalrolinConnectionDetailsStep(LogCollectionGuiContext data, bool showTimeFrame)
        {
            InitializeComponent();
            m_data = data;
            // When the box is hidden, the hours value loaded by StartStep still sets the time
            // frame on Next.
            timeFrameGroupBox.Visible = showTimeFrame;
        }

        public void Next()
        {
            SaveData();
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

        private void SaveData()
        {
            var userData = m_data.UserData;
            userData.ZalrolinAddress = addressTextBox.Text.Trim();
            // The control's range of 1 to 65535 keeps this cast in range, and the case number's
            // range of 0 to 999999 does the same for uint.
            userData.ZalrolinPort = (int)portNumericUpDown.Value;
            userData.Organization = organizationTextBox.Text;
            userData.CaseNumber = (uint)caseNumberNumericUpDown.Value;
            userData.NumberOfHoursToCollect = (int)hoursNumericUpDown.Value;
            // StartTime is derived from EndTime, so both come from one clock reading. Pressing
            // Next at 12:00 UTC with 24 hours gives a start of 12:00 UTC the day before.
            userData.EndTime = DateTime.UtcNow;
            userData.StartTime = userData.EndTime.AddHours(-userData.NumberOfHoursToCollect);
        }

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions, InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;

            var userData = m_data.UserData;
            addressTextBox.Text = userData.ZalrolinAddress;
            // Setting Value outside Minimum..Maximum throws, so UserData must hold a port from 1
            // to 65535, a case number from 0 to 999999 and hours from 1 to 720.
            portNumericUpDown.Value = userData.ZalrolinPort;
            organizationTextBox.Text = userData.Organization;
            caseNumberNumericUpDown.Value = userData.CaseNumber;
            hoursNumericUpDown.Value = userData.NumberOfHoursToCollect;
            EvaluateNextButton();
        }

        private void EvaluateNextButton()
        {
            m_nextButton.Enabled = addressTextBox.Text.Trim() != "";
        }

        public UserControl GetView()
        {
            return this;
        }

        public string GetOptionalStepName()
        {
            return "Connection Details";
        }

        private void addressTextBox_TextChanged(object sender, EventArgs e)
        {
            // m_nextButton is null until StartStep, so text changes made before then do not
            // evaluate the button.
            if (m_nextButton != null)
            {
                EvaluateNextButton();
            }
        }
    }
}
