using System;
using System.IO;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    public static class TransferStreams
    {
        private const int c_bufferSize = 64 * 1024;

        /// <summary>
        /// Copies a transfer's bytes, reporting the bytes copied so far and totalBytes.
        /// </summary>
        public static void Copy(Stream source, Stream destination, ulong totalBytes, Action<ulong, ulong> statusNotification)
        {
            var buffer = new byte[c_bufferSize];
            ulong sent = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
                sent += (ulong)read;
                statusNotification?.Invoke(sent, totalBytes);
            }
        }

        /// <summary>
        /// remoteDir/name, the name being the file's with the suffix added before the extension.
        /// </summary>
        public static string GetRemotePath(string filePath, string remoteDir, string fileNameSuffix)
        {
            string fileName = Path.GetFileName(IO.FileSystem.IxdavanPath.AddSuffixToFileName(filePath, fileNameSuffix));
            return string.IsNullOrEmpty(remoteDir) ? fileName : remoteDir + "/" + fileName;
        }
    }
}
