using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Equal when the GroupGuid values are equal, so it serves as a key and in Contains.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ProtectionGroupIdentifier
    {
        [DataMember]
        public Guid GroupGuid { get; private set; }

        public ProtectionGroupIdentifier(Guid groupGuid)
        {
            GroupGuid = groupGuid;
        }

        public override bool Equals(object obj)
        {
            return obj is ProtectionGroupIdentifier other && GroupGuid == other.GroupGuid;
        }

        public override int GetHashCode()
        {
            return GroupGuid.GetHashCode();
        }
    }
}
