/*
 * Turns a region enum or a site string into the S3 bucket and region names used for log upload.
 * Each value is read from AwsPublicCloudTweaksRepository at call time. Enum values outside the
 * known cases fall back to the US bucket and region. The string overload first parses the site
 * into the enum.
 */
using Ixdavan.Infra.Log;
using Ixdavan.Platform.PublicCloud.DTO;
using Ixdavan.Zalrolin.Common.LogCollection;
using System;

namespace Ixdavan.Zalrolin.Services.LogCollector.LogUpload
{
    public class S3RegionBucketResolver
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// EMEA and APJ get their own buckets; US and any other value get the US bucket.
        /// </summary>
        public static string GetBucketName(S3SupportedRegions region)
        {
            switch (region)
            {
                case S3SupportedRegions.US:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadBucket_us.Value;
                case S3SupportedRegions.EMEA:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadBucket_emea.Value;
                case S3SupportedRegions.APJ:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadBucket_apj.Value;
                default:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadBucket_us.Value;
            }
        }

        /// <summary>
        /// Upper-cases the site before Enum.TryParse so that lower-case input such as "emea" can
        /// match EMEA. A null site makes ToUpper throw; that exception is caught and logged, and US
        /// is returned.
        /// </summary>
        public static S3SupportedRegions GetS3SupportedRegion(string uploadSite)
        {
            var region = S3SupportedRegions.US;
            try
            {
                Enum.TryParse(uploadSite.ToUpper(), out region);
            }
            catch (Exception)
            {
                s_logger.LogWarn("Failed to parse S3 region from string {0}. Returning default region {1}.", uploadSite, region.ToString());                
            }
            return region;
        }

        public static string GetRegionSystemName(string uploadSite)
        {
            s_logger.LogInfo("Resolving upload site {0} to an S3 region name", uploadSite);
            var region = GetS3SupportedRegion(uploadSite);
            return GetRegionSystemName(region);
        }

        /// <summary>
        /// Unlike GetBucketName, the fallback here logs the unresolved value before returning the
        /// US region name.
        /// </summary>
        public static string GetRegionSystemName(S3SupportedRegions s3Region)
        {
            switch (s3Region)
            {
                case S3SupportedRegions.EMEA:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadRegion_emea.Value;
                case S3SupportedRegions.APJ:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadRegion_apj.Value;
                case S3SupportedRegions.US:
                    return Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadRegion_us.Value;
                default:
                    var defValue = Ixdavan.Infra.Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadRegion_us.Value;
                    s_logger.Info($"Failed to resolve {s3Region} into a valid S3 region. Returning default region {defValue}.");
                    return defValue;
            }
        }
    }
}
