/*
 * Builds and runs the diagnostics-collection wizard: the constructor creates the main dialog, then
 * wires caller-supplied delegates into a fixed list of wizard steps and starts a
 * WizardFlowController on it. Every step and every delegate closes over one shared
 * LogCollectionGuiContext, so choices written by earlier steps (sites, alerts, upload target) are
 * what later steps and delegates read when they run. Initial choices come from
 * LogCollectorClientStorage if saved data exists, otherwise from fresh defaults that depend on a
 * ping test. When the flow controller finishes, its callback stores the outcome in Res and closes
 * the dialog.
 */
namespace LogCollectorGui
{
    using System;
    using System.Collections.Generic;
    using Ixdavan.Zalrolin.Common.LogCollection;
    using InstallerInfra;
    using InstallerInfra.ActionStep;
    using Microsoft.VisualBasic.FileIO;
    using System.Windows.Forms;
    using Ixdavan.Infra;
    using Ixdavan.Infra.IO;
    using Ixdavan.Infra.Tweak;
    using Ixdavan.Zalrolin.Common.SiteControl;
    using CallHomeServerAPI;

    public class LogCollectorGuiFlow
    {
        /// <summary>
        /// Storage used twice: read once while building the initial choices, and written by the
        /// "Prepare" phase of the collection step.
        /// </summary>
        private readonly LogCollectorClientStorage m_logCollectorClientStorage;
        
        /// <summary>
        /// Created before InternalSetup runs, because setup registers the cancel action on it and
        /// hands it to the flow controller.
        /// </summary>
        public MainWizardDialog MainDialog { get; private set; }

        /// <summary>
        /// Outcome reported by the flow controller through the closing callback; false until that
        /// callback runs.
        /// </summary>
        public bool Res { get; private set; }

        public LogCollectorGuiFlow(Func<LogCollectionGuiContext, ActionPhaseResult> connectToZalrolinImpl,
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> checkServerForRunningCollectionImpl,
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> ValidateZALROLINLogsExistsInTimeFrame,
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> collectOnServerImpl,
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> downloadLogsImpl,
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> uploadLogsImpl,
                                   Func<LogCollectionGuiContext, ActionPhaseResult> convertVpgListImpl,
                                   Func<LogCollectionGuiContext, ActionPhaseResult> convertAlertListImpl,
                                   Func<LogCollectionGuiContext, string, LogCollectionPhase, bool> wizardCancelImpl,
                                   Func<List<SiteIdentifier>, int, string> validateEnoughSpaceInDisk)
        {
            // Must exist before InternalSetup, since InitializeGuiContext reads saved choices
            // through it.
            m_logCollectorClientStorage = new LogCollectorClientStorage();

            MainDialog = new MainWizardDialog(false);
            PrepareMainDialog();

            InternalSetup(connectToZalrolinImpl, checkServerForRunningCollectionImpl, ValidateZALROLINLogsExistsInTimeFrame, collectOnServerImpl, downloadLogsImpl, uploadLogsImpl, convertVpgListImpl, convertAlertListImpl, wizardCancelImpl, validateEnoughSpaceInDisk);

            // Assigned after InternalSetup returns, so it sits after WizardFlowController.Start
            // has been called.
            Res = false;
        }

        private void InternalSetup(Func<LogCollectionGuiContext, ActionPhaseResult> connectToZalrolinImpl, 
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> checkServerForRunningCollectionImpl, 
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> ValidateZALROLINLogsExistsInTimeFrame, 
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> collectOnServerImpl, 
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> downloadLogsImpl, 
                                   Func<IGuiProgressView, LogCollectionGuiContext, ActionPhaseResult> uploadLogsImpl, 
                                   Func<LogCollectionGuiContext, ActionPhaseResult> convertVpgListImpl,
                                   Func<LogCollectionGuiContext, ActionPhaseResult> convertAlertListImpl,
                                   Func<LogCollectionGuiContext, string, LogCollectionPhase, bool> cancleCallBackFunction,
                                   Func<List<SiteIdentifier>, int, string> validateEnoughSpaceInDisk)
        {
            // This single context instance is captured by every lambda below, which is how data
            // moves between steps.
            var guiContext = InitializeGuiContext();

            // Cancelling always reports the same message and LogCollectionPhase.DownloadCanceled,
            // whichever step the user is on.
            var cancelWizardAction = PrepareWizardCancelStep(() => cancleCallBackFunction.Invoke(guiContext, "Process was aborted by user", LogCollectionPhase.DownloadCanceled));
            MainDialog.SetCancelWizardAction(cancelWizardAction);

            // Connect to ZALROLIN step
            var connectToZalrolinStep = new ZalrolinConnectionDetailsStep(guiContext, true);
            // The action steps' lambdas ignore the progress-view argument and only forward the
            // shared context to the caller's delegate.
            var connectionToZalrolinActionStep = PrepareConnectionToZalrolinStep(() => connectToZalrolinImpl(guiContext));

            //Prepare for collection step
            var alertSelectionStep = new AlertSelectionStep(guiContext);
            var prepareForAlertCollectionStep =
                PrepareAlertToEntitiesConversionStep(gps => convertAlertListImpl(guiContext));

            // Vpg selection step
            var vpgSelectionStep = new LogCollectionVpgSelectionStep(guiContext);
            var prepareForVpgCollectionStep =
                PrepareVpgToEntitiesConversionStep(gps => convertVpgListImpl(guiContext));

            var siteSelectionStep = new LogCollectorSiteSelectionStep(guiContext);
            var vraCollectionSelectionStep = new VraCollectionSelectionStep(guiContext);
            var vsphereDataStep = new LogCollectorVsphereDataStep(guiContext);
            var vcdLoggsStep = new LogCollectorVCDLogsStep(guiContext);

            // The lambda reads SitesToCollectFrom when the space check runs, not now, so it sees
            // the sites chosen in the earlier site-selection step.
            var collectionDetailsStep = new LogCollectorCollectionDetailsStep(guiContext, (a, size) => validateEnoughSpaceInDisk(guiContext.UserData.SitesToCollectFrom, size));
            // The save callback serializes guiContext.UserData at the time the phase runs, after
            // all selection steps have filled it in.
            var collectDiagnosticStep = PrepareCollectionStep(gps => checkServerForRunningCollectionImpl(gps, guiContext) , gps => ValidateZALROLINLogsExistsInTimeFrame(gps, guiContext), gps => collectOnServerImpl(gps, guiContext), gps => downloadLogsImpl(gps, guiContext), () => m_logCollectorClientStorage.SaveLogCollectionData(guiContext.UserData));
            var SendToFtpStep = PrepareUploadToFtpStep(gps => uploadLogsImpl(gps, guiContext), guiContext);

            var plannedCollectionSummaryStep = new PlannedCollectionsummaryStep(guiContext);
            var finishedStep = new LogCollectorFinishedStep(guiContext);
            // Steps are passed to the flow controller in this order; each selection step is
            // followed by the action step that consumes its choices, and the planned summary comes
            // before the collection step.
            var steps = new List<IGuiWizardStep>
            {
                connectToZalrolinStep,
                connectionToZalrolinActionStep,
                alertSelectionStep,
                prepareForAlertCollectionStep,
                vpgSelectionStep,
                prepareForVpgCollectionStep,
                siteSelectionStep,
                vraCollectionSelectionStep,
                vsphereDataStep,
                vcdLoggsStep,
                collectionDetailsStep,
                plannedCollectionSummaryStep,
                collectDiagnosticStep,
                SendToFtpStep,
                finishedStep
            };

            // The controller's boolean result becomes Res, then the dialog is closed.
            var closingCallback = new System.Action<bool>(b =>
            {
                Res = b;
                MainDialog.Close();
            });

            var wizardFlowController = new WizardFlowController(closingCallback, MainDialog);
            wizardFlowController.Start(steps);
        }

        private static WizardCancelAction PrepareWizardCancelStep(Func<bool> func)
        {
            return new WizardCancelAction(func);
        }

        private void PrepareMainDialog()
        {
            this.MainDialog.Text = "Ixdavan Diagnostics Collection";
        }

        private static GenericActionStep PrepareConnectionToZalrolinStep(Func<ActionPhaseResult> connectToZalrolinImpl)
        {
            // A single phase wraps the connect delegate; the label and the value 100 are handed to
            // SingleActionPhase with it.
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Connecting...", 100, connectToZalrolinImpl)
            };

            return new GenericActionStep(phases, "Connecting to Ixdavan Virtual Manager.This operation may take a few minutes to complete...", null, false);
        }

        private static GenericActionStep PrepareCollectionStep(Func<IGuiProgressView, ActionPhaseResult> checkServerForRunningCollectionImpl, Func<IGuiProgressView, ActionPhaseResult> ValidateZALROLINLogsExistsInTimeFrame, Func<IGuiProgressView, ActionPhaseResult> collectOnServerImpl, Func<IGuiProgressView, ActionPhaseResult> downloadLogsImpl, Action saveImpl)
        {
            // The save phase is listed first, ahead of the server checks, collection and download.
            // The numeric arguments 1, 10, 1, 49 and 30 (91 in total) are passed to
            // SingleActionPhase next to each label.
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Prepare", 1, saveImpl),
                new SingleActionPhase("Check for running collection", 10, checkServerForRunningCollectionImpl),
                new SingleActionPhase("Validate ZALROLIN logs exists in timeframe", 1, ValidateZALROLINLogsExistsInTimeFrame),
                new SingleActionPhase("Collect on server", 49, collectOnServerImpl),
                new SingleActionPhase("Download logs", 30, downloadLogsImpl)
            };

            return new GenericActionStep(phases, "Collecting Diagnostics Logs.This operation may take time to complete.", "Collect", true);
        }

        public static GenericActionStep PrepareUploadToFtpStep(Func<IGuiProgressView, ActionPhaseResult> uploadLogsImpl, LogCollectionGuiContext logCollectionGuiContext)
        {
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Upload", 20, uploadLogsImpl)

            };
            // StepCondition is a lambda, so FtpSite is checked when the condition is evaluated,
            // not when the step is built.
            return new GenericActionStep(phases, "Uploading Log Bundle", "Upload", false)
            {
                StepCondition = () => logCollectionGuiContext.UserData.FtpSite != null
            };
        }

        private static GenericActionStep PrepareExtractLogsStep(Func<IGuiProgressView, ActionPhaseResult> extractLogsImpl)
        {
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Extracting Logs", 15, extractLogsImpl)
            };

            return new GenericActionStep(phases, "Extract Logs", null, false);
        }

        private static GenericActionStep PrepareVpgToEntitiesConversionStep(Func<IGuiProgressView, ActionPhaseResult> convertVpgListToVraListImpl)
        {
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Preparing", 15, convertVpgListToVraListImpl)
            };

            return new GenericActionStep(phases, "Preparing", null, false);
        }

        private static GenericActionStep PrepareAlertToEntitiesConversionStep(Func<IGuiProgressView, ActionPhaseResult> convertAlertListToVraListImpl)
        {
            var phases = new List<SingleActionPhase>
            {
                new SingleActionPhase("Preparing", 15, convertAlertListToVraListImpl)
            };

            return new GenericActionStep(phases, "Preparing", null, false);
        }

        /// <summary>
        /// Whatever GetInitialUserChoices returns, the protection groups, alerts, sites and VRA map
        /// are replaced with empty collections, so only the other saved fields carry over into a
        /// new run.
        /// </summary>
        private LogCollectionGuiContext InitializeGuiContext()
        {
            var initialUserChoices = GetInitialUserChoices();
            initialUserChoices.ProtectionGroups = new List<Ixdavan.Zalrolin.Common.Protection.ProtectionGroupIdentifier>();
            initialUserChoices.Alerts = new List<Ixdavan.Zalrolin.Common.SystemState.Alerts.ZalrolinAlert>();
            initialUserChoices.SitesToCollectFrom = new List<SiteIdentifier>();
            initialUserChoices.VraList = new Dictionary<SiteIdentifier, List<Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.HostIdentifier>>();

            return new LogCollectionGuiContext(initialUserChoices);
        }

        private LogCollectorGuiUserChoices GetInitialUserChoices()
        {
            // A null result means no saved data, which sends the code down the fresh-defaults path
            // below.
            var savedChoices = m_logCollectorClientStorage.TryReadLogCollectionData();

            if (savedChoices != null)
            {
                var res = LogCollectorGuiUserChoices.InitializeFromSavedChoices(savedChoices);
                // Saved choices may name an upload server the current tweak settings do not allow,
                // so they are adjusted before use.
                OverrideUploadServerSelection(res);

                return res;
            }

            // The cast to a nullable type lets the conditional produce either LogUploadServer or
            // null; an unreachable host leaves the FTP site unset.
            var shouldUploadToFtp = IsConnectedToTheInternet() ? (LogBundleFtpSite?)LogBundleFtpSite.LogUploadServer : null;

            return LogCollectorGuiUserChoices.InitializeNewChoices(shouldUploadToFtp);
        }

        //When the ZALROLIN does not support FTP upload, the log upload server is selected and S3 upload is used
        private static void OverrideUploadServerSelection(LogCollectorGuiUserChoices choices)
        {
            // Read on every call, so it reflects the tweak value at the moment saved choices are
            // loaded.
            var ftpUploadSupported = Tweaks.Get<LogCollectionTweaksRepository>().IsFtpUploadSupported.Value;

            // Example: FTP unsupported and the saved type differs from "LogUploadServer", so the
            // type is rewritten and UseS3Upload is turned on. If the saved type already equals it,
            // nothing changes, including UseS3Upload.
            if (!ftpUploadSupported && !LogBundleSupportedUploadServer.LogUploadServer.ToString().Equals(choices.SelectedUploadServerType))
            {
                choices.SelectedUploadServerType = LogBundleSupportedUploadServer.LogUploadServer.ToString();
                choices.UseS3Upload = true;
            }
        }
        /// <summary>
        /// Returns true only for a successful ping reply. A null reply, any other status, a timeout
        /// or any thrown exception all yield false.
        /// </summary>
        public static bool IsConnectedToTheInternet()
        {
            try
            {
                using var ping = new System.Net.NetworkInformation.Ping();
                var result = ping.Send("www.vendor.example", 3000); // 3 sec wait
                if (result == null)
                {
                    return false;
                }
                return result.Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
