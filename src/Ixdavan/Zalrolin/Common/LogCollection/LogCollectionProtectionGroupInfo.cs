/*
 * One protection group as ConnectToZalrolin reads it from the virtual manager's "vpgs" call, with
 * its name and the names of its source and target sites.
 */
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.Common.LogCollection
{
    [DataContract(Namespace = "")]
    public class LogCollectionProtectionGroupInfo
    {
        /// <summary>
        /// Compares by GroupGuid, so it matches entries in the choices' ProtectionGroups.
        /// </summary>
        [DataMember]
        public ProtectionGroupIdentifier Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SourceSiteName { get; set; }

        [DataMember]
        public string TargetSiteName { get; set; }
    }
}
