// Stand-in for the update server (IUpdateService, SOAP 1.1 as a WCF BasicHttpBinding exposes it), which can't be
// had. It answers the three operations of FenvoVik's SoapClient from a folder:
//   GetUpdateFeed(appId, properties) -> the feed <folder>/<appId>.xml and a new token (unknown app: Success=false);
//   DownloadFile(token, fileId)      -> the bytes of <folder>/<fileId>;
//   SetUpdateStatus(token, status)   -> recorded as "<appId> <status>".
// Each request is printed as a line and kept in Requests.
// Start: UpdateServer.exe <folder> <prefix>, e.g. UpdateServer.exe /tmp/updates http://127.0.0.1:8731/UpdateService/
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateServer
{
    public class UpdateServer
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly XNamespace Contract = "http://schemas.datacontract.org/2004/07/Lorsatro.UpdateServer.Contract";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly string _folder;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>();

        public UpdateServer(string folder, string prefix)
        {
            _folder = folder;
            _listener.Prefixes.Add(prefix);
            Requests = new List<string>();
        }

        public List<string> Requests { get; private set; }

        public static void Main(string[] args)
        {
            var server = new UpdateServer(args[0], args[1]);
            server.Start();
            Console.WriteLine("Update server on {0}, serving {1}", args[1], args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            XElement result;
            int code = 200;
            try
            {
                var request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                Func<string, string> arg = name => request.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
                // The operation is chosen by the local name of the first element in the SOAP body,
                // and the SOAPAction header is never read, whereas a WCF BasicHttpBinding service
                // picks the operation from that header.
                switch (request.Name.LocalName)
                {
                    case "GetUpdateFeed":
                        var properties = request.Descendants().Where(e => e.Name.LocalName == "item").Select(e => e.Elements().First().Value + "=" + e.Elements().Last().Value);
                        Record("GetUpdateFeed " + arg("appId") + " " + string.Join(" ", properties));
                        result = GetUpdateFeed(arg("appId"));
                        break;
                    case "DownloadFile": result = DownloadFile(AppOf(arg("token")), arg("fileId")); break;
                    case "SetUpdateStatus": result = SetUpdateStatus(AppOf(arg("token")), arg("status")); break;
                    default: throw new InvalidOperationException("Unknown operation " + request.Name.LocalName);
                }
            }
            catch (Exception ex)
            {
                code = 500;
                result = new XElement(Soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", ex.Message));
            }

            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", result));
            var bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = code;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private void Record(string line)
        {
            lock (Requests) Requests.Add(line);
            Console.WriteLine(line);
        }

        private string AppOf(string token)
        {
            lock (_tokens)
            {
                string appId;
                if (token == null || !_tokens.TryGetValue(token, out appId)) throw new InvalidOperationException("Unknown token " + token);
                return appId;
            }
        }

        private XElement GetUpdateFeed(string appId)
        {
            var feedFile = Path.Combine(_folder, appId + ".xml");
            var known = File.Exists(feedFile);
            string token = null;
            if (known)
            {
                token = Guid.NewGuid().ToString("N");
                lock (_tokens) _tokens[token] = appId;
            }
            var nil = new XAttribute(Xsi + "nil", "true");
            return new XElement(Tempuri + "GetUpdateFeedResponse",
                new XElement(Tempuri + "GetUpdateFeedResult", new XAttribute(XNamespace.Xmlns + "i", Xsi),
                    new XElement(Contract + "Status",
                        new XElement(Contract + "ErrorMessage", known ? (object)nil : "Unknown application: " + appId),
                        new XElement(Contract + "Success", known ? "true" : "false")),
                    new XElement(Contract + "Token", known ? (object)token : nil),
                    new XElement(Contract + "UpdateFeed", known ? (object)File.ReadAllText(feedFile) : nil)));
        }

        private XElement DownloadFile(string appId, string fileId)
        {
            Record("DownloadFile " + appId + " " + fileId);
            var bytes = File.ReadAllBytes(Path.Combine(_folder, fileId));
            return new XElement(Tempuri + "DownloadFileResponse", new XElement(Tempuri + "DownloadFileResult", Convert.ToBase64String(bytes)));
        }

        private XElement SetUpdateStatus(string appId, string status)
        {
            Record(appId + " " + status);
            return new XElement(Tempuri + "SetUpdateStatusResponse");
        }
    }
}
