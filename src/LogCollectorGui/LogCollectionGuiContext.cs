/*
 * Holds the state that the log-collection wizard steps share. It carries the user's choices, which
 * are fixed at construction, plus slots that steps fill in: site info, available protection groups
 * and alerts, the server's collection result and a local file path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace LogCollectorGui
{
    [Serializable]
    [DataContract]
    public class LogCollectionGuiContext
    {
        public LogCollectorGuiUserChoices UserData { get; private set; }        

        public List<LogCollectionSiteInfo> SitesInfo { get; set; }

        public List<LogCollectionProtectionGroupInfo> AvailableProtectionGroups { get; set; }

        public List<ZalrolinAlert> AvailableAlerts { get; set; }

        public string CollectionResultFromServer { get; set; }

        public string LocalFileLocation { get; set; }

        public LogCollectionGuiContext(LogCollectorGuiUserChoices userData)
        {
            UserData = userData;
            // SitesInfo starts null. AvailableProtectionGroups and AvailableAlerts are also left
            // null, so a reader must check for null or wait until a step has set them.
            SitesInfo = null;

            // Both strings start empty rather than null, so callers can read them before any step
            // has set them.
            CollectionResultFromServer = "";
            LocalFileLocation = "";
        }
    }
}
