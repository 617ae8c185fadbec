using Ixdavan.Infra;

namespace Ixdavan.Platform.PublicCloud.DTO
{
    /// <summary>
    /// The bundles of one case share a folder named by the case number.
    /// </summary>
    public static class S3UploadUtils
    {
        public static string CombineS3PathForUpload(uint caseNumber)
        {
            return caseNumber.ToString();
        }

        /// <summary>
        /// Where the case's bundles lie: on the S3ServiceUrl server when that tweak is set, else
        /// in the region's AWS endpoint.
        /// </summary>
        public static string CombineS3Url(string regionSystemName, string bucketName, uint caseNumber)
        {
            string serviceUrl = Tweaks.Get<AwsPublicCloudTweaksRepository>().S3ServiceUrl.Value;
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                return string.Format("{0}/{1}/{2}", serviceUrl.TrimEnd('/'), bucketName, CombineS3PathForUpload(caseNumber));
            }
            return string.Format("https://{0}.s3.{1}.amazonaws.com/{2}", bucketName, regionSystemName, CombineS3PathForUpload(caseNumber));
        }
    }
}
