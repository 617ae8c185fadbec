/*
 * Runs a fixed five-step wizard for a standalone local diagnostics collection and records how it
 * ended. The constructor builds the dialog, creates one shared LogCollectionGuiContext with preset
 * defaults, and wraps the caller's validate, collect and upload functions so that each is bound to
 * that context. The steps are handed to a WizardFlowController. Its closing callback stores the
 * wizard's bool result in Res and closes the dialog.
 */
using InstallerInfra;
using InstallerInfra.ActionStep;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace LogCollectorGui
{
    /// <summary>
    /// Exposes the dialog so the caller can show it, and Res so the caller can read how the wizard
    /// ended once the dialog has closed.
    /// </summary>
    public class EmergencyLogColelctorGuiFlow
    {
        public MainWizardDialog MainDialog { get; private set; }

        public bool Res { get; private set; }

        public EmergencyLogColelctorGuiFlow(
         Func<LogCollectionGuiContext, ActionPhaseResult> validateZALROLINLogsExistsInTimeFrame,
         Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> collectStandaloneLocalImpl,
         Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> uploadLogsImpl)
        {
            MainDialog = new MainWizardDialog(false);
            // The title is set before any step is created or the runner starts.
            PrepareMainDialog();

            InternalSetup(validateZALROLINLogsExistsInTimeFrame, collectStandaloneLocalImpl, uploadLogsImpl);

            Res = false;
        }

        private void InternalSetup(
            Func<LogCollectionGuiContext, ActionPhaseResult> validateZALROLINLogsExistsInTimeFrame,
            Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> collectStandaloneLocalImpl,
            Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> uploadLogsImpl)
        {
            // Every step and every wrapped delegate below receives this same context instance, so
            // whatever one step writes into it is what the later steps read.
            LogCollectionGuiContext context = InitializeGuiContext();

            var zalrolinConnectionDetailsStep = new ZalrolinConnectionDetailsStep(context, true);
            var logDurationCollectionDetailsStep = new LogCollectorCollectionDetailsStep(context, null);
            // The lambdas capture the context, which turns the caller's two-argument functions
            // into the shapes PrepareCollectionStep expects.
            var logCollectionStep = PrepareCollectionStep(() => validateZALROLINLogsExistsInTimeFrame(context), gps => collectStandaloneLocalImpl(gps, context));
            var logUploadFTPStep = LogCollectorGuiFlow.PrepareUploadToFtpStep(
                gps => uploadLogsImpl(gps, context),
                context);

            var finishedStep = new LogCollectorFinishedStep(context);

            // The list is handed to the runner in this order: connection details, duration
            // details, collection, upload, finished.
            var emergencySteps = new List<IGuiWizardStep>
            {
                zalrolinConnectionDetailsStep,
                logDurationCollectionDetailsStep,
                logCollectionStep,
                logUploadFTPStep,
                finishedStep
            };

            // Whatever bool the runner reports when the flow ends becomes Res, and the dialog is
            // then closed.
            var closingCallback = new Action<bool>(b =>
            {
                Res = b;
                MainDialog.Close();
            });

            var runner = new WizardFlowController(closingCallback, MainDialog);
            runner.Start(emergencySteps);
        }

        private static LogCollectionGuiContext InitializeGuiContext()
        {
            // The FTP destination stays null when no internet connection is detected, and is set
            // to Z4 only when one is.
            LogBundleFtpSite? optionalFtpDestinationType = null;
            if (LogCollectorGuiFlow.IsConnectedToTheInternet())
            {
                optionalFtpDestinationType = LogBundleFtpSite.Z4;
            }

            LogCollectorGuiUserChoices userData = LogCollectorGuiUserChoices.InitializeNewChoices(optionalFtpDestinationType);
            // The site list is preset to one fixed identifier, and the hours to collect default to
            // 24.
            userData.SitesToCollectFrom = new List<SiteIdentifier> { new SiteIdentifier(Guid.Empty) };

            userData.NumberOfHoursToCollect = 24;

            return new LogCollectionGuiContext(userData);
        }

        private void PrepareMainDialog()
        {
            MainDialog.Text = "Ixdavan Local Diagnostics Collection";
        }

        private static GenericActionStep PrepareCollectionStep(Func<ActionPhaseResult> validateZALROLINLogsExistsInTimeFrame,
            Func<IGuiProgressView, ActionPhaseResult> collectStandaloneLocalImpl)
        {
            // The validation phase is listed before the collection phase in the phase list given
            // to the step.
            var validateZALROLINExists = new SingleActionPhase("Validate ZALROLIN logs exists in timeframe", 10, validateZALROLINLogsExistsInTimeFrame, null);
            var collectLogs = new SingleActionPhase("Collecting local logs", 90, collectStandaloneLocalImpl, null);
            var phases = new List<SingleActionPhase> { validateZALROLINExists, collectLogs };
            return new GenericActionStep(phases, "Collecting Local Diagnostics Logs.This operation may take a few minutes to complete...", "Collect", true);
        }
    }
}
