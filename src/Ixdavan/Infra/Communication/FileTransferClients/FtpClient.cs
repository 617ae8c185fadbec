using System;
using System.IO;
using System.Net;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    /// <summary>
    /// Uploads to ftp://host/remoteDir/name. The host may carry a port, as in "127.0.0.1:2121".
    /// </summary>
    public class FtpClient : IFileTransferClient
    {
        /// <summary>
        /// The .NET Framework text of a 550 reply, which callers look for to tell a name clash.
        /// Mono words the same reply otherwise, so a 550 is always surfaced with this text.
        /// </summary>
        private const string c_fileUnavailableMessage = "The remote server returned an error: (550) File unavailable (e.g., file not found, no access).";

        public void UploadFile(string filePath, string hostName, string userName, string password, Action<ulong, ulong> statusNotification, string remoteDir, string fileNameSuffix)
        {
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + hostName + "/" + TransferStreams.GetRemotePath(filePath, remoteDir, fileNameSuffix));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(userName, password);
            request.UseBinary = true;
            try
            {
                using (FileStream file = File.OpenRead(filePath))
                using (Stream requestStream = request.GetRequestStream())
                {
                    TransferStreams.Copy(file, requestStream, (ulong)file.Length, statusNotification);
                }
                using (request.GetResponse())
                {
                }
            }
            catch (WebException exc) when ((exc.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                throw new WebException(c_fileUnavailableMessage, exc, exc.Status, exc.Response);
            }
        }
    }
}
