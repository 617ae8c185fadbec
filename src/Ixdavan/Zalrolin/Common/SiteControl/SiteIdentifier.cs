using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Equal when the SiteGuid values are equal, so it serves as a key and in Contains.
    /// </summary>
    [DataContract(Namespace = "")]
    public class SiteIdentifier
    {
        [DataMember]
        public Guid SiteGuid { get; private set; }

        public SiteIdentifier(Guid siteGuid)
        {
            SiteGuid = siteGuid;
        }

        public override bool Equals(object obj)
        {
            return obj is SiteIdentifier other && SiteGuid == other.SiteGuid;
        }

        public override int GetHashCode()
        {
            return SiteGuid.GetHashCode();
        }
    }
}
