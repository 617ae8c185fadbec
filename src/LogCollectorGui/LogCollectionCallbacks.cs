/*
 * ConnectToZalrolin must run first: it creates m_client, which the other instance callbacks use
 * without a null check, and loads the sites, protection groups and alerts into the context. The
 * later callbacks post the user's choices to named calls of the virtual manager and copy parts of
 * the reply into UserData or the context. UploadLogs is static and uses no client. CancelWizard is
 * the only method that checks for a missing client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CallHomeServerAPI;
using InstallerInfra.ActionStep;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Services.LogCollector.LogUpload;

namespace LogCollectorGui
{
    /// <summary>
    /// The phase callbacks of LogCollectorGuiFlow. Connecting opens the client that every later
    /// callback talks to; a refusal of the virtual manager fails the phase with its reason.
    /// </summary>
    public class LogCollectionCallbacks
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One shared success result, returned by every callback that succeeds.
        /// </summary>
        private static readonly ActionPhaseResult s_succeeded = new ActionPhaseResult(true);
        /// <summary>
        /// Set only by ConnectToZalrolin and null until then; CancelWizard reads null as nothing to
        /// abort.
        /// </summary>
        private ZalrolinClient m_client;

        public ActionPhaseResult ConnectToZalrolin(LogCollectionGuiContext context)
        {
            var userData = context.UserData;
            // The client is stored before the fetches, so after a failed connection m_client is
            // still set, and a later CancelWizard will try to post "abort" to it.
            m_client = new ZalrolinClient(userData.ZalrolinAddress, userData.ZalrolinPort);
            try
            {
                context.SitesInfo = m_client.Get<List<LogCollectionSiteInfo>>("sites");
                context.AvailableProtectionGroups = m_client.Get<List<LogCollectionProtectionGroupInfo>>("vpgs");
                context.AvailableAlerts = m_client.Get<List<ZalrolinAlert>>("alerts");
            }
            catch (WebException exc)
            {
                // Only a WebException becomes a failed phase; any other exception propagates to
                // the caller.
                return new ActionPhaseResult(false, string.Format("Could not connect to {0} port {1}: {2}", userData.ZalrolinAddress, userData.ZalrolinPort, exc.Message));
            }
            return s_succeeded;
        }

        public ActionPhaseResult ConvertAlertList(LogCollectionGuiContext context)
        {
            // Replaces ProtectionGroups with each group named by any chosen alert, once each,
            // because Distinct uses GroupGuid equality: two alerts that both affect group A give a
            // single A. Every alert needs a non-null AffectedPGs list here.
            context.UserData.ProtectionGroups = context.UserData.Alerts.SelectMany(alert => alert.AffectedPGs).Distinct().ToList();
            return s_succeeded;
        }

        /// <summary>
        /// The virtual manager names the sites and VRA hosts of the chosen protection groups.
        /// </summary>
        public ActionPhaseResult ConvertVpgList(LogCollectionGuiContext context)
        {
            // Posts the whole choice set but takes only SitesToCollectFrom and VraList from the
            // reply; every other member of UserData keeps the user's value.
            var entities = m_client.Post<LogCollectorGuiUserChoices, LogCollectorGuiUserChoices>("vpg-entities", context.UserData);
            context.UserData.SitesToCollectFrom = entities.SitesToCollectFrom;
            context.UserData.VraList = entities.VraList;
            return s_succeeded;
        }

        /// <summary>
        /// Returns "" when every site has requiredMB free, else a message naming the sites that
        /// lack it.
        /// </summary>
        public string ValidateEnoughSpaceInDisk(List<SiteIdentifier> sites, int requiredMB)
        {
            // The reply names the sites that lack space, and requiredMB travels in the query
            // string, e.g. "free-space?requiredMB=500".
            var sitesLackingSpace = m_client.Post<List<SiteIdentifier>, List<string>>("free-space?requiredMB=" + requiredMB, sites);
            // With two lacking sites A and B, the result is "Not enough disk space to perform log
            // collection on: A, B".
            return sitesLackingSpace.Count == 0 ? "" : "Not enough disk space to perform log collection on: " + string.Join(", ", sitesLackingSpace);
        }

        public ActionPhaseResult CheckServerForRunningCollection(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            // The reply is not read, so this phase fails only if Post throws.
            m_client.Post("check-running", context.UserData);
            return s_succeeded;
        }

        public ActionPhaseResult ValidateLogsExistInTimeFrame(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            // The virtual manager judges the time frame; as with the running-collection check, the
            // phase fails only if Post throws.
            m_client.Post("check-time-frame", context.UserData);
            return s_succeeded;
        }

        public ActionPhaseResult CollectOnServer(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            // The server's text reply becomes the report, and UploadLogs later appends the upload
            // destination to it.
            context.CollectionResultFromServer = m_client.Post<LogCollectorGuiUserChoices, string>("collect", context.UserData);
            return s_succeeded;
        }

        public ActionPhaseResult DownloadLogs(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            // Writes the bundle to LocalFileLocation, the same path that UploadLogs reads from;
            // each progress update goes straight to the view.
            m_client.Download("bundle", context.LocalFileLocation, progressView.ReportProgress);
            return s_succeeded;
        }

        /// <summary>
        /// Tells the virtual manager, if one was reached, to abort its collection.
        /// </summary>
        public bool CancelWizard(LogCollectionGuiContext context, string message, LogCollectionPhase phase)
        {
            // The cancellation is logged before the client check, so it is recorded even when no
            // virtual manager was reached.
            s_logger.LogInfo("Log collection cancelled in phase {0}: {1}", phase, message);
            // Without a client nothing was contacted, so the method returns false without making a
            // call.
            if (m_client == null)
            {
                return false;
            }
            try
            {
                // True means only that the abort request was sent without an exception.
                m_client.Post("abort", message);
                return true;
            }
            catch (Exception exc)
            {
                // A failed abort is logged and reported as false instead of being thrown to the
                // wizard.
                s_logger.LogError(exc, "Could not tell the virtual manager to abort");
                return false;
            }
        }

        /// <summary>
        /// Uploads the bundle at LocalFileLocation as the user chose, and adds where it went to
        /// the report.
        /// </summary>
        public static ActionPhaseResult UploadLogs(IGuiProgressView progressView, LogCollectionGuiContext context)
        {
            var userData = context.UserData;
            string uploadedTo;
            // UseS3Upload picks the path; FtpSite and UploadProtocol are ignored when uploading to
            // S3.
            if (userData.UseS3Upload)
            {
                S3SupportedRegions region = S3RegionBucketResolver.GetS3SupportedRegion(userData.SelectedS3TargetRegion);
                // GetStringForCallHome turns the S3 upload result into the text added to the
                // report.
                uploadedTo = LogBundleUploadUtil.UploadBundleToS3(context.LocalFileLocation, region, progressView.ReportProgress, userData.CaseNumber, null).GetStringForCallHome();
            }
            else
            {
                // FtpSite.Value throws InvalidOperationException when FtpSite is null, so this
                // branch needs a chosen site.
                uploadedTo = LogBundleUploadUtil.UploadBundle(context.LocalFileLocation, userData.FtpSite.Value, userData.UploadProtocol, progressView.ReportProgress);
            }
            // Appends the destination on a new line. If CollectionResultFromServer was null, the
            // text starts with the newline.
            context.CollectionResultFromServer += "\nBundle uploaded as " + uploadedTo;
            return s_succeeded;
        }
    }
}
