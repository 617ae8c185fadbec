/*
 * Shows the last wizard page, which reports where the diagnostics bundle went and what the server
 * returned. StartStep renames Next to "Done", disables Prev and Cancel, and then writes and logs
 * the report text. Each wizard action is passed straight on to the stored IWizardActions.
 */
using System;

using System.Windows.Forms;
using InstallerInfra;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.LogCollection;

namespace LogCollectorGui
{
    public partial class LogCollectorFinishedStep : UserControl, IGuiWizardStep, IWizardActions
    {
        IWizardActions m_wizardActions;
        readonly LogCollectionGuiContext m_data;

        Button m_nextButton;

        static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public LogCollectorFinishedStep(LogCollectionGuiContext data)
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

        public void StartStep(IWizardButtons wizardButtons, IWizardActions wizardActions,
                              InstallerWizardDirection installerWizardDirection)
        {
            m_wizardActions = wizardActions;
            m_nextButton = wizardButtons.Next;
            m_nextButton.Text = "Done";
            // With Prev and Cancel disabled, Done is the only way out of this step.
            wizardButtons.Prev.Enabled = false;
            wizardButtons.Cancel.Enabled = false;
            FillButtons();
            EvaluateNextButton();
        }

        private void FillButtons()
        {
            string message;
            // A null FtpSite means the bundle was only saved locally; otherwise the message names
            // the chosen region tag and server type.
            if (m_data.UserData.FtpSite == null)
            {
                message = string.Format("Diagnostics bundle was saved at {0}", m_data.LocalFileLocation);
            }
            else
            {
                message = string.Format("Diagnostics bundle was uploaded to Ixdavan {0} {1} server", m_data.UserData.SelectedS3TargetRegion, m_data.UserData.SelectedUploadServerType);
            }

            // A multiline TextBox needs "\r\n" to break lines, so bare line feeds from the server
            // result are converted.
            string result = m_data.CollectionResultFromServer.Replace("\n", "\r\n");

            string reportReceivedFromLogCollecton = string.Format("Ixdavan Diagnostics Collection completed.\r\n{0}\r\n{1}", message, result);
            reportTextBox.Text = reportReceivedFromLogCollecton;
            s_logger.Info(reportReceivedFromLogCollecton);
        }

        private void EvaluateNextButton()
        {
            m_nextButton.Enabled = CheckNextEnablement();
        }

        /// <summary>
        /// Nothing on this page needs input, so Done is always enabled.
        /// </summary>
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
            return "Finish";
        }
    }
}
