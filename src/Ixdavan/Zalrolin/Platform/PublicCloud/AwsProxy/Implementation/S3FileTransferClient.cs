using System;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.FileTransferClients;
using Ixdavan.Platform.PublicCloud.DTO;

namespace Ixdavan.Zalrolin.Platform.PublicCloud.AwsProxy.Implementation
{
    /// <summary>
    /// Puts a file into an S3 bucket under remoteDir + "/" + its name. The S3ServiceUrl tweak,
    /// when set, sends the request to that server instead of the region's AWS endpoint.
    /// </summary>
    public class S3FileTransferClient : IFileTransferClient, IFileUploader
    {
        /// <summary>
        /// The host is the bucket, the user and password are the access key pair, and the US
        /// upload region applies.
        /// </summary>
        public void UploadFile(string filePath, string hostName, string userName, string password, Action<ulong, ulong> statusNotification, string remoteDir, string fileNameSuffix)
        {
            string region = Tweaks.Get<AwsPublicCloudTweaksRepository>().S3UploadRegion_us.Value;
            Upload(new BasicAWSCredentials(userName, password), region, hostName, TransferStreams.GetRemotePath(filePath, remoteDir, fileNameSuffix), filePath, statusNotification, null);
        }

        /// <summary>
        /// The support buckets take anonymous uploads; the licence key hash, when given, goes
        /// with the object as metadata.
        /// </summary>
        public void UploadFile(string filePath, Action<ulong, ulong> statusNotification, string region, string bucketName, string licenseKeyHash, string remoteDir)
        {
            Upload(new AnonymousAWSCredentials(), region, bucketName, TransferStreams.GetRemotePath(filePath, remoteDir, ""), filePath, statusNotification, licenseKeyHash);
        }

        private static void Upload(AWSCredentials credentials, string region, string bucketName, string key, string filePath, Action<ulong, ulong> statusNotification, string licenseKeyHash)
        {
            var config = new AmazonS3Config { RegionEndpoint = RegionEndpoint.GetBySystemName(region) };
            string serviceUrl = Tweaks.Get<AwsPublicCloudTweaksRepository>().S3ServiceUrl.Value;
            if (!string.IsNullOrEmpty(serviceUrl))
            {
                // A local S3 server takes the bucket in the path rather than in the host name.
                config.ServiceURL = serviceUrl;
                config.AuthenticationRegion = region;
                config.ForcePathStyle = true;
            }

            using (var client = new AmazonS3Client(credentials, config))
            {
                var request = new PutObjectRequest { BucketName = bucketName, Key = key, FilePath = filePath, UseChunkEncoding = false };
                if (!string.IsNullOrEmpty(licenseKeyHash))
                {
                    request.Metadata.Add("license-key-hash", licenseKeyHash);
                }
                request.StreamTransferProgress += (sender, args) => statusNotification?.Invoke((ulong)args.TransferredBytes, (ulong)args.TotalBytes);
                client.PutObjectAsync(request).GetAwaiter().GetResult();
            }
        }
    }
}
