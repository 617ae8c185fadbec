using Ixdavan.Infra.Tweak;

namespace Ixdavan.Platform.PublicCloud.DTO
{
    /// <summary>
    /// The S3 buckets and regions that take support bundles. S3ServiceUrl is empty for AWS itself
    /// and names another S3 server otherwise.
    /// </summary>
    public class AwsPublicCloudTweaksRepository
    {
        public Tweak<string> S3UploadBucket_us { get; } = new Tweak<string>("S3UploadBucket_us", "ixdavan-support-logs-us");
        public Tweak<string> S3UploadBucket_emea { get; } = new Tweak<string>("S3UploadBucket_emea", "ixdavan-support-logs-emea");
        public Tweak<string> S3UploadBucket_apj { get; } = new Tweak<string>("S3UploadBucket_apj", "ixdavan-support-logs-apj");
        public Tweak<string> S3UploadRegion_us { get; } = new Tweak<string>("S3UploadRegion_us", "us-east-1");
        public Tweak<string> S3UploadRegion_emea { get; } = new Tweak<string>("S3UploadRegion_emea", "eu-central-1");
        public Tweak<string> S3UploadRegion_apj { get; } = new Tweak<string>("S3UploadRegion_apj", "ap-southeast-1");
        public Tweak<string> S3ServiceUrl { get; } = new Tweak<string>("S3ServiceUrl", "");
    }
}
