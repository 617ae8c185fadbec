using System;
using System.IO;

namespace Ixdavan.Infra.Communication.FileTransferClients
{
    internal static class TransferStreams
    {
        private const int c_bufferSize = 64 * 1024;

        /// <summary>
        /// Copies a file to an upload stream, reporting the bytes sent so far and the file's length.
        /// </summary>
        public static void Copy(FileStream source, Stream destination, Action<ulong, ulong> statusNotification)
        {
            var buffer = new byte[c_bufferSize];
            ulong sent = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
                sent += (ulong)read;
                statusNotification?.Invoke(sent, (ulong)source.Length);
            }
        }

        public static string GetRemotePath(string filePath, string remoteDir, string fileNameSuffix)
        {
            string fileName = Path.GetFileName(IO.FileSystem.IxdavanPath.AddSuffixToFileName(filePath, fileNameSuffix));
            return string.IsNullOrEmpty(remoteDir) ? fileName : remoteDir + "/" + fileName;
        }
    }
}
