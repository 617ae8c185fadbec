/*
 * Estimates the collection size in MB from the user's choices: fixed amounts per source, with some
 * of them scaled by hours. GetExpectedString formats the estimate as the display text.
 */
using System;
using System.Linq;
using Ixdavan.Infra.DataStructures;
using Ixdavan.Zalrolin.Common.LogCollection;

namespace LogCollectorGui
{
    public class CollectionSizeCalculator
    {
        public static int GetExpectedCollectionSizeInMB(LogCollectorGuiUserChoices userData, long publicCloudLogsSizeInKB = 0)
        {
            int ret = 0;
            int numberOfHours = userData.NumberOfHoursToCollect;
            // Hours are capped at 48, so a longer range does not raise the estimate.
            if(numberOfHours > 48)
            {
                numberOfHours = 48;
            }
            if (userData.IncludeVcenterLogs)
            {
                ret += 100;
            }
            var sites = userData.SitesToCollectFrom;
            // Sites and VRAs each cost 9 MB per hour; e.g. 2 sites, 3 VRAs and 24 hours with
            // vCenter logs give 100 + 432 + 648 = 1180 MB.
            ret += sites.Count * numberOfHours * 9;

            var vraList = userData.VraList;
            int vraCount = vraList.Values.Sum( lst => lst.Count);
            ret += vraCount * numberOfHours * 9;

            if (userData.IncludeEsxLogs)
            {
                var esxHosts = userData.EsxHosts;
                var esxCount = esxHosts.Values.Sum(lst => lst.Count);
                // ESX hosts add a flat 175 MB each, whatever the number of hours.
                ret += esxCount * 175;
            }

            ret += Convert.ToInt32(Size.FromKB(publicCloudLogsSizeInKB).TotalMB);

            return ret;
        }

        public static string GetExpectedString(LogCollectorGuiUserChoices userData, long publicCloudLogsSizeInKB = 0)
        {
            int expected = GetExpectedCollectionSizeInMB(userData, publicCloudLogsSizeInKB);
            return string.Format("Expected Size: {0}MB", expected);
        }
    }
}
