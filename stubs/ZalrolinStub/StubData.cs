// Stand-in for the ZALROLIN virtual manager (for local runs and tests): the data file it serves.
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace ZalrolinStub
{
    /// <summary>
    /// Data-contract XML; members appear in the file in alphabetical order. The logs cover the
    /// LogsCoverHours hours up to now.
    /// </summary>
    [DataContract(Namespace = "")]
    public class StubData
    {
        [DataMember] public List<ZalrolinAlert> Alerts { get; set; }
        [DataMember] public bool CollectionRunning { get; set; }
        [DataMember] public int LogsCoverHours { get; set; }
        [DataMember] public List<StubSite> Sites { get; set; }
        [DataMember] public List<StubVpg> Vpgs { get; set; }
    }

    [DataContract(Namespace = "")]
    public class StubSite
    {
        [DataMember] public int FreeMB { get; set; }
        [DataMember] public LogCollectionSiteInfo Info { get; set; }
    }

    [DataContract(Namespace = "")]
    public class StubVpg
    {
        [DataMember] public LogCollectionProtectionGroupInfo Info { get; set; }
        [DataMember] public List<SiteIdentifier> Sites { get; set; }
        [DataMember] public List<HostIdentifier> VraHosts { get; set; }
    }
}
