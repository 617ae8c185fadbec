/*
 * Maps a protocol name to a new upload client by comparing it, through EqualIgnoreCase, with the
 * FTP, HTTP and S3 member names of LogBundleUploadMethod; S3 goes through GetS3FileUploader, which
 * LogBundleUploadUtil also calls directly for S3 uploads.
 */
using System;
using Ixdavan.Infra.Communication.FileTransferClients;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Platform.PublicCloud.AwsProxy.Implementation;

namespace Ixdavan.Infra.FileTransferClients
{
    public class FileTransferClientFactory
    {
        public static IFileTransferClient GetFileTransferClient(string protocolName)
        {
            if (LogBundleUploadMethod.FTP.ToString().EqualIgnoreCase(protocolName))
            {
                return new FtpClient();
            }
            else if (LogBundleUploadMethod.HTTP.ToString().EqualIgnoreCase(protocolName))
            {
                return new HttpFileTransferClient();
            }
            else if (LogBundleUploadMethod.S3.ToString().EqualIgnoreCase(protocolName))
            {
                return GetS3FileUploader();
            }
            else
            {
                // A name that matches none of the three members ends here with a plain Exception.
                throw new Exception("Unsupported upload methos");
            }
        }

        public static S3FileTransferClient GetS3FileUploader()
        {
            return new S3FileTransferClient();
        }
    }
}
