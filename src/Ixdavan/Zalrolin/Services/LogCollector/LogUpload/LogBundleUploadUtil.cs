/*
 * Uploads a collected log bundle either to an FTP or HTTPS mirror with retries, or to an S3 bucket
 * in a single attempt. UploadBundle picks a client by protocol and a host by site, then calls
 * TryUploadBundle in a loop. An attempt that fails with the FTP 550 message returns false, and the
 * next attempt uploads under a numeric file-name suffix; any other failure propagates at once. The
 * returned string is the bundle path with the suffix of the attempt that succeeded.
 * UploadBundleToS3 resolves region and bucket through S3RegionBucketResolver and reports where the
 * file landed as an S3BundleLocation.
 */
using System;
using System.IO;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.FileTransferClients;
using Ixdavan.Infra.FileTransferClients;
using Ixdavan.Infra.IO.FileSystem;
using Ixdavan.Infra.Log;
using Ixdavan.Platform.PublicCloud.DTO;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Managers.Support.LogCollector;

namespace Ixdavan.Zalrolin.Services.LogCollector.LogUpload
{
    public class LogBundleUploadUtil
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Substring searched for in an exception message to tell an already existing remote file
        /// apart from other upload failures.
        /// </summary>
        private static readonly string s_ftpFileExistsError = "(550) File unavailable";
        /// <summary>
        /// Error key passed to LogUploadException when the retry budget runs out, in place of that
        /// constructor's default key.
        /// </summary>
        private static string s_diagnosticToolLogUplaodErrorCode = "FTPLUFEX";

        private const string c_ftpUserName = "logupload";
        private const string c_ftpPassword = "<FTP_PASSWORD>";
        public static string UploadBundle(string filePath, LogBundleFtpSite logBundleFtpSite, LogBundleUploadProtocol logBundleUploadProtocol, Action<ulong, ulong> statusNotification)
        {
            s_logger.LogInfo("filePath={0} site={1} proptocol={2}", filePath, logBundleFtpSite, logBundleUploadProtocol);

            var fileTransferClient = GetFileTransferClient(logBundleUploadProtocol);
            string ftpHostName = GetHostName(logBundleFtpSite);
            // Only FTP uploads go into the remote incoming directory; HTTPS passes null.
            string remoteDir = LogBundleUploadProtocol.FTP == logBundleUploadProtocol ? "incoming" : null;

            int numOfAttempts = 0;
            // The attempt budget is the MaxUploadRetries tweak; a value of 0 or less skips the
            // loop and goes straight to the LogUploadException.
            int numOfTotalAttemptsAllowed = Ixdavan.Infra.Tweaks.Get<LogCollectionTweaksRepository>().MaxUploadRetries.Value;
            var hasSucceeded = false;
            while (!hasSucceeded && numOfAttempts < numOfTotalAttemptsAllowed)
            {
                // The zero-based attempt index doubles as the file-name suffix, so each retry
                // after a 550 error targets a new remote name.
                hasSucceeded = TryUploadBundle(filePath, statusNotification, fileTransferClient, ftpHostName, remoteDir, numOfAttempts);
                ++numOfAttempts;
            }

            if (hasSucceeded)
            {
                // numOfAttempts was incremented after the winning attempt, so subtracting one
                // recovers its index: a 550 on the first try and success on the second gives 2 - 1
                // = 1 and suffix "1", while success on the first try gives an empty suffix.
                string fileNameSuffix = GetFileNameSuffix(numOfAttempts - 1);
                return IxdavanPath.AddSuffixToFileName(filePath, fileNameSuffix);
            }
            else
            {
                throw new LogUploadException(string.Format("Failed to upload log bundle after {0} attempts", numOfAttempts), s_diagnosticToolLogUplaodErrorCode);
            }
        }

        /// <summary>
        /// Makes one upload with no retry, so any exception from the client reaches the caller. The
        /// remote directory is built from the case number, and the license key hash goes to the
        /// client along with the region and bucket.
        /// </summary>
        public static S3BundleLocation UploadBundleToS3(string filePath, S3SupportedRegions selectedRegion, Action<ulong, ulong> statusNotification, uint caseNumber, string licenseKeyHash)
        {
            s_logger.LogInfo("uploading to S3 - filePath={0} region={1}", filePath, selectedRegion);
            string regionSystemName = S3RegionBucketResolver.GetRegionSystemName(selectedRegion);
            string bucketName = S3RegionBucketResolver.GetBucketName(selectedRegion);
            s_logger.LogInfo("uploading to S3 - region={0} bucket={1}", regionSystemName, bucketName);
            IFileUploader fileTransferClient = FileTransferClientFactory.GetS3FileUploader();
            string remoteDir = S3UploadUtils.CombineS3PathForUpload(caseNumber);
            fileTransferClient.UploadFile(filePath, statusNotification, regionSystemName, bucketName, licenseKeyHash, remoteDir);

            //getting this from logCollector needResult for backward compatibility with 9.0
            return GetS3TargetPathForCallhomeReport(bucketName, regionSystemName, caseNumber, filePath);
        }

        /// <summary>
        /// Pairs the S3 URL for region, bucket and case with the bundle's bare file name, taken
        /// from the local path.
        /// </summary>
        private static S3BundleLocation GetS3TargetPathForCallhomeReport(string bucketName, string regionSystemName, uint caseNumber, string filePath)
        {
            string bundleFileName = Path.GetFileName(filePath);
            string s3TargetPath = S3UploadUtils.CombineS3Url(regionSystemName, bucketName, caseNumber);
            return new S3BundleLocation(s3TargetPath, bundleFileName);
        }

        /// <summary>
        /// Returns true on success and false only when the error message contains the 550 text;
        /// every other exception is rethrown, which ends the retry loop in UploadBundle at once.
        /// fileNameSuffix is the zero-based attempt index, so the log shows it plus one as the
        /// trial number.
        /// </summary>
        private static bool TryUploadBundle(string filePath, Action<ulong, ulong> statusNotification, IFileTransferClient fileTransferClient, string ftpHostName, string remoteDir, int fileNameSuffix)
        {
            try
            {
                fileTransferClient.UploadFile(filePath, ftpHostName, c_ftpUserName, c_ftpPassword, statusNotification, remoteDir, GetFileNameSuffix(fileNameSuffix));
                return true;
            }
            catch (Exception exc)
            {
                var msg = string.Format("Failed to upload log bundle to FTP server (Trial #{0}. Arguments: filePath = {1}, ftp user = {2}, remoteDir = {3}. error: {4}", fileNameSuffix + 1, filePath, c_ftpUserName, remoteDir, exc.Message);
                s_logger.LogError(exc, msg);
                if (exc.Message.Contains(s_ftpFileExistsError))
                {
                    s_logger.LogInfo("The file probably already exists on the server.");
                    return false;
                }
                throw exc;
            }
        }

        /// <summary>
        /// Attempt index 0 gives an empty string, so the first upload keeps the original name;
        /// index 2 gives "2".
        /// </summary>
        private static string GetFileNameSuffix(int fileNameSuffix)
        {
            return fileNameSuffix == 0 ? "" : fileNameSuffix.ToString();
        }

        /// <summary>
        /// Reads the mirror address for the site from ZTweaksRepository on each call; any site
        /// other than US or Europe throws.
        /// </summary>
        static string GetHostName(LogBundleFtpSite logBundleFtpSite)
        {
            switch (logBundleFtpSite)
            {
                case LogBundleFtpSite.US:
                    return Ixdavan.Infra.Tweaks.Get<ZTweaksRepository>().LogUpload_UsMirrorAddress.Value;
                case LogBundleFtpSite.Europe:
                    return Ixdavan.Infra.Tweaks.Get<ZTweaksRepository>().LogUpload_EmeaMirrorAddress.Value;
                default:
                    throw new Exception("unexpected site");
            }
        }

        /// <summary>
        /// Builds a new client for each UploadBundle call from the protocol enum. Only FTP and
        /// HTTPS are accepted, and no name string or FileTransferClientFactory is involved.
        /// </summary>
        private static IFileTransferClient GetFileTransferClient(LogBundleUploadProtocol logBundleUploadProtocol)
        {
            switch (logBundleUploadProtocol)
            {
                case LogBundleUploadProtocol.FTP:
                    return new FtpClient();

                case LogBundleUploadProtocol.HTTPS:
                    return new HttpFileTransferClient();                    

                default:
                    throw new Exception("unexpected protocol");
            }
        }
    }

    /// <summary>
    /// The message starts with "Error ID", the key and a colon, so the error key can be read from
    /// the text. The second constructor also appends a root-cause message and keeps the inner
    /// exception.
    /// </summary>
    public class LogUploadException : Exception
    {
        public LogUploadException(string message, string key = "DTLUS3")
            : base(string.Format("Error ID {0}: {1}", key, message))
        { }

        public LogUploadException(string message, string rootCauseMessage, Exception innerException, string key = "DTLUS3")
            : base(string.Format("Error ID {0}: {1} {2}", key, message, rootCauseMessage), innerException)
        { }
    }
}
