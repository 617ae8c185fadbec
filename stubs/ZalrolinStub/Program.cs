// Stand-in for the ZALROLIN virtual manager's log collection service, for local runs and tests.
// It answers from the data file it is started with, in the project's own data-contract XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using Ixdavan.Infra.IO.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace ZalrolinStub
{
    /// <summary>
    /// Usage: ZalrolinStub.exe DATA_FILE [PORT], PORT defaulting to 9080; it listens on this
    /// machine only.
    /// A refusal is a 409 whose body is the reason.
    /// </summary>
    public static class Program
    {
        private static StubData s_data;
        private static byte[] s_bundle;

        public static void Main(string[] args)
        {
            using (FileStream file = File.OpenRead(args[0]))
            {
                s_data = SerializationUtils.DataContractDeserialize<StubData>(file);
            }
            foreach (StubSite site in s_data.Sites)
            {
                site.Info.Hosts.ForEach(host => host.SiteId = site.Info.SiteId);
            }

            var listener = new HttpListener();
            string port = args.Length > 1 ? args[1] : "9080";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("ZALROLIN stand-in listening on " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception exc)
                {
                    Reply(context.Response, 500, Encoding.UTF8.GetBytes(exc.Message));
                }
            }
        }

        private static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            switch (request.Url.AbsolutePath.Trim('/'))
            {
                case "sites":
                    ReplyXml(response, s_data.Sites.Select(site => site.Info).ToList());
                    break;
                case "vpgs":
                    ReplyXml(response, s_data.Vpgs.Select(vpg => vpg.Info).ToList());
                    break;
                case "alerts":
                    ReplyXml(response, s_data.Alerts);
                    break;
                case "vpg-entities":
                    ReplyXml(response, GetVpgEntities(Read<LogCollectorGuiUserChoices>(request)));
                    break;
                case "free-space":
                    int requiredMB = int.Parse(request.QueryString["requiredMB"]);
                    var sites = Read<List<SiteIdentifier>>(request);
                    ReplyXml(response, s_data.Sites.Where(site => sites.Contains(site.Info.SiteId) && site.FreeMB < requiredMB).Select(site => site.Info.SiteDisplayName).ToList());
                    break;
                case "check-running":
                    Refuse(response, s_data.CollectionRunning, "A log collection is already running on this ZALROLIN");
                    break;
                case "check-time-frame":
                    var choices = Read<LogCollectorGuiUserChoices>(request);
                    bool outside = choices.EndTime < DateTime.UtcNow.AddHours(-s_data.LogsCoverHours) || choices.StartTime > DateTime.UtcNow;
                    Refuse(response, outside, string.Format("No ZALROLIN logs exist between {0:u} and {1:u}", choices.StartTime, choices.EndTime));
                    break;
                case "collect":
                    var collected = Collect(Read<LogCollectorGuiUserChoices>(request));
                    ReplyXml(response, string.Format("ZALROLIN collected {0} items:\n{1}", collected.Count, string.Join("\n", collected)));
                    break;
                case "bundle":
                    if (s_bundle == null)
                    {
                        Reply(response, 404, Encoding.UTF8.GetBytes("No bundle was collected"));
                        break;
                    }
                    Reply(response, 200, s_bundle);
                    break;
                case "abort":
                    Console.WriteLine("Collection aborted: " + Read<string>(request));
                    s_bundle = null;
                    Reply(response, 200, new byte[0]);
                    break;
                default:
                    Reply(response, 404, Encoding.UTF8.GetBytes("Unknown request"));
                    break;
            }
        }

        private static LogCollectorGuiUserChoices GetVpgEntities(LogCollectorGuiUserChoices choices)
        {
            var vpgs = s_data.Vpgs.Where(vpg => choices.ProtectionGroups.Contains(vpg.Info.Id)).ToList();
            var vraHosts = vpgs.SelectMany(vpg => vpg.VraHosts).Distinct().Select(FindHost).ToList();
            return new LogCollectorGuiUserChoices
            {
                SitesToCollectFrom = vpgs.SelectMany(vpg => vpg.Sites).Distinct().ToList(),
                VraList = vraHosts.GroupBy(host => host.SiteId).ToDictionary(group => group.Key, group => group.Select(host => host.Id).ToList())
            };
        }

        /// <summary>
        /// Builds the bundle: one text entry per thing the choices name, each with the time frame.
        /// Returns the entries' names.
        /// </summary>
        private static List<string> Collect(LogCollectorGuiUserChoices choices)
        {
            var entries = new List<string>();
            foreach (StubSite site in s_data.Sites.Where(site => choices.SitesToCollectFrom.Contains(site.Info.SiteId)))
            {
                string siteName = site.Info.SiteDisplayName;
                entries.Add("sites/" + siteName);
                entries.AddRange(GetHosts(choices.VraList, site).Select(host => "vras/" + siteName + "/" + host.DisplayName));
                if (choices.IncludeEsxLogs)
                {
                    entries.AddRange(GetHosts(choices.EsxHosts, site).Select(host => "hypervisor-hosts/" + siteName + "/" + host.DisplayName));
                }
                if (choices.IncludeVcenterLogs)
                {
                    entries.Add("hypervisor-servers/" + siteName);
                }
                if (site.Info.IsLocal && choices.CollectLocalVCDLogs)
                {
                    entries.Add("vcd/" + siteName + "/" + choices.LocalVCDRequest.Ip);
                }
                if (!site.Info.IsLocal && choices.CollectRemoteVCDLogs && site.Info.SiteId.Equals(choices.RemoteVCDSite))
                {
                    entries.Add("vcd/" + siteName + "/" + choices.RemoteVCDRequest.Ip);
                }
            }
            entries.AddRange(choices.Alerts.Select(alert => "alerts/" + alert.Description));
            entries.AddRange(s_data.Vpgs.Where(vpg => choices.ProtectionGroups.Contains(vpg.Info.Id)).Select(vpg => "vpgs/" + vpg.Info.Name));

            var bundle = new MemoryStream();
            using (var zip = new ZipArchive(bundle, ZipArchiveMode.Create, true))
            {
                foreach (string entry in entries)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(entry + ".txt").Open()))
                    {
                        writer.WriteLine("{0} from {1:u} until {2:u}", entry, choices.StartTime, choices.EndTime);
                    }
                }
            }
            s_bundle = bundle.ToArray();
            return entries;
        }

        private static IEnumerable<LogCollectionHostInfo> GetHosts(Dictionary<SiteIdentifier, List<HostIdentifier>> hostsBySite, StubSite site)
        {
            List<HostIdentifier> hostIds;
            if (hostsBySite == null || !hostsBySite.TryGetValue(site.Info.SiteId, out hostIds))
            {
                return Enumerable.Empty<LogCollectionHostInfo>();
            }
            return site.Info.Hosts.Where(host => hostIds.Contains(host.Id));
        }

        private static LogCollectionHostInfo FindHost(HostIdentifier hostId)
        {
            return s_data.Sites.SelectMany(site => site.Info.Hosts).First(host => host.Id.Equals(hostId));
        }

        private static T Read<T>(HttpListenerRequest request)
        {
            return SerializationUtils.DataContractDeserialize<T>(request.InputStream);
        }

        private static void Refuse(HttpListenerResponse response, bool refused, string reason)
        {
            Reply(response, refused ? 409 : 200, Encoding.UTF8.GetBytes(refused ? reason : ""));
        }

        private static void ReplyXml<T>(HttpListenerResponse response, T body)
        {
            using (var stream = (MemoryStream)SerializationUtils.DataContractSerialize(body))
            {
                Reply(response, 200, stream.ToArray());
            }
        }

        private static void Reply(HttpListenerResponse response, int status, byte[] body)
        {
            response.StatusCode = status;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
