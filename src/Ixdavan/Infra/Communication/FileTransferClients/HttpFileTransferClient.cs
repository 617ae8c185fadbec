using System;
using System.IO;
using System.Net;
using System.Text;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    /// <summary>
    /// PUTs the file over HTTPS to host/remoteDir/name with basic authentication. A host that
    /// already names its scheme and port, as a local run's does, is used as it is.
    /// </summary>
    public class HttpFileTransferClient : IFileTransferClient
    {
        public void UploadFile(string filePath, string hostName, string userName, string password, Action<ulong, ulong> statusNotification, string remoteDir, string fileNameSuffix)
        {
            string baseUrl = hostName.Contains("://") ? hostName : "https://" + hostName;
            var request = (HttpWebRequest)WebRequest.Create(baseUrl.TrimEnd('/') + "/" + TransferStreams.GetRemotePath(filePath, remoteDir, fileNameSuffix));
            request.Method = "PUT";
            request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
            request.AllowWriteStreamBuffering = false;
            using (FileStream file = File.OpenRead(filePath))
            {
                request.ContentLength = file.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    TransferStreams.Copy(file, requestStream, (ulong)file.Length, statusNotification);
                }
            }
            using (request.GetResponse())
            {
            }
        }
    }
}
