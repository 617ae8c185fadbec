using System;
using System.IO;
using System.Net;
using Ixdavan.Infra.Communication.FileTransferClients;
using Ixdavan.Infra.IO.Serialization;

namespace LogCollectorGui
{
    /// <summary>
    /// Talks to the log collection service of a virtual manager over HTTP, in data-contract XML.
    /// The service refuses with an error status whose body is the reason; that reason is thrown.
    /// </summary>
    public class ZalrolinClient
    {
        private readonly string m_baseUrl;

        public ZalrolinClient(string address, int port)
        {
            m_baseUrl = string.Format("http://{0}:{1}/", address, port);
        }

        public T Get<T>(string path)
        {
            using (WebResponse response = Send("GET", path, null))
            {
                return SerializationUtils.DataContractDeserialize<T>(response.GetResponseStream());
            }
        }

        public TResult Post<TBody, TResult>(string path, TBody body)
        {
            using (WebResponse response = Send("POST", path, SerializationUtils.DataContractSerialize(body)))
            {
                return SerializationUtils.DataContractDeserialize<TResult>(response.GetResponseStream());
            }
        }

        public void Post<TBody>(string path, TBody body)
        {
            // The reply body is not read, and Close releases the response.
            Send("POST", path, SerializationUtils.DataContractSerialize(body)).Close();
        }

        public void Download(string path, string filePath, Action<ulong, ulong> statusNotification)
        {
            // File.Create runs only after Send succeeds, so a refused request leaves no file,
            // while an existing file at filePath is overwritten.
            using (WebResponse response = Send("GET", path, null))
            using (Stream source = response.GetResponseStream())
            using (FileStream destination = File.Create(filePath))
            {
                // The response's declared length is passed as the total for the progress callback.
                TransferStreams.Copy(source, destination, (ulong)response.ContentLength, statusNotification);
            }
        }

        private WebResponse Send(string method, string path, Stream body)
        {
            var request = (HttpWebRequest)WebRequest.Create(m_baseUrl + path);
            request.Method = method;
            if (body != null)
            {
                request.ContentType = "application/xml";
                // The serialized body stream is disposed once it has been copied into the request.
                using (body)
                using (Stream requestStream = request.GetRequestStream())
                {
                    body.CopyTo(requestStream);
                }
            }
            try
            {
                return request.GetResponse();
            }
            catch (WebException exc) when (exc.Response != null)
            {
                using (var reader = new StreamReader(exc.Response.GetResponseStream()))
                {
                    throw new InvalidOperationException(reader.ReadToEnd());
                }
            }
        }
    }
}
