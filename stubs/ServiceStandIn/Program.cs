// Stand-in for the two web services the program calls (the update and activation service of the
// host, the request service of the process library unit PL10), which cannot be had here. It listens
// on 127.0.0.1 and answers their SOAP 1.1 requests:
//   CheckUnits  - the addresses of the descriptors in the served folder that are newer than the
//                 "code;version" entries the host reports;
//   Activate    - always refuses (-1): this is a licence server stand-in;
//   SendRequest - appends the kind, process name and comment to requests.txt in the served folder.
// Any GET returns the file of that name from the served folder, so UpdateManager can install on-line.
// Usage: ServiceStandIn.exe <port> <served folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using UpdateManager.Descriptors;

namespace ServiceStandIn
{
    public static class Program
    {
        const string NS = "http://tempuri.org/";

        public static void Main(string[] args)
        {
            string prefix = "http://127.0.0.1:" + args[0] + "/";
            string folder = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Service stand-in on " + prefix + " serving " + folder);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    if (context.Request.HttpMethod == "GET")
                        Serve(context.Response, Path.Combine(folder, Path.GetFileName(context.Request.Url.LocalPath)));
                    else
                        Answer(context, prefix, folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Serve(HttpListenerResponse response, string file)
        {
            if (!File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            response.OutputStream.Write(data, 0, data.Length);
        }

        static void Answer(HttpListenerContext context, string prefix, string folder)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("t", NS);
            XmlElement call = (XmlElement)request.SelectSingleNode("//t:CheckUnits|//t:Activate|//t:SendRequest", ns);
            string result;

            switch (call.LocalName)
            {
                case "CheckUnits":
                    StringBuilder urls = new StringBuilder();
                    foreach (XmlNode unit in call.SelectNodes("t:units/t:string", ns))
                    {
                        foreach (string url in NewerDescriptors(unit.InnerText, prefix, folder))
                            urls.Append("<string>" + System.Security.SecurityElement.Escape(url) + "</string>");
                    }
                    result = "<CheckUnitsResult>" + urls + "</CheckUnitsResult>";
                    break;
                case "Activate":
                    result = "<ActivateResult>-1</ActivateResult>";
                    break;
                default:
                    File.AppendAllText(Path.Combine(folder, "requests.txt"), string.Format("{0};{1};{2}{3}",
                        Value(call, "type", ns), Value(call, "processName", ns), Value(call, "comment", ns), Environment.NewLine));
                    result = string.Empty;
                    break;
            }

            byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + call.LocalName + "Response xmlns=\"" + NS + "\">" + result + "</" + call.LocalName + "Response></soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Addresses of the served descriptors whose Code is the reported one and whose version is newer.
        /// </summary>
        static List<string> NewerDescriptors(string reported, string prefix, string folder)
        {
            string[] parts = reported.Split(';');
            List<string> urls = new List<string>();

            foreach (string file in Directory.GetFiles(folder, "*.pcdr"))
            {
                Descriptor descriptor = new Descriptor(file);
                if (descriptor.Code == parts[0] && descriptor.NewVersion > new Version(parts[1]))
                    urls.Add(prefix + Path.GetFileName(file));
            }
            return urls;
        }

        static string Value(XmlElement call, string name, XmlNamespaceManager ns)
        {
            XmlNode node = call.SelectSingleNode("t:" + name, ns);
            return node == null ? string.Empty : node.InnerText;
        }
    }
}
