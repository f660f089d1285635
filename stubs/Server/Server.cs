/*
 * Stand-in for VALTATRA's management server (SOAP 1.1 service VALTATRAService.asmx, namespace
 * OBMELIA.VALTATRA.WebService). It serves only the five methods the client calls: activeDevice,
 * syncDateTime, uploadCarInfo, uploadOrderInfo and uploadPassengerInfo. Registered devices come
 * from a list file, read again on every call: one line per device,
 * "IMEI,company id,car id,car code,enabled(1/0)", '#' starts a comment. Uploads are the Base64 of
 * the GB2312 bytes of a COM.Model class's XML; each accepted one is stored as that XML in
 * <store>\<method>\<IMEI>_<record id>.xml.
 * Usage: Server.exe <device list file> [port (8731)] [store folder (uploads beside the list)]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Server
{
    public class Server
    {
        private const string NS = "OBMELIA.VALTATRA.WebService";
        private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Per upload method: the parameter, the model's root element, its id element and the
        /// elements it must hold.
        /// </summary>
        private static readonly Dictionary<string, string[]> uploads = new Dictionary<string, string[]>
        {
            { "uploadCarInfo", new[] { "carStr", "ConfigInfo", "CarId", "STATIONID CARCODE CAR_MAXNUM CAR_HOST CAR_HOST_TEL CAR_BRAND CAR_COLOR MEMO SIM REGTIME" } },
            { "uploadOrderInfo", new[] { "orderStr", "OrderInfo", "OrderId", "Order_Time Order_Start Order_End Order_RouteId Order_RouteName Timespan_end" } },
            { "uploadPassengerInfo", new[] { "passengerStr", "PersonInfo", "F_ID", "F_COMPANYNUM F_NAME F_SEX F_NATION F_BIRTHDAY F_CARDID F_REGION F_REGION_ADDRESS F_IDCARD_SDATE F_IDCARD_EDATE F_IDCARD_ISSUEORG F_START_STATION F_DEST_STATION F_ORDER_DATE F_ORDER_TIME F_CAR_SUITE_NAME F_CAR_SUITE_TEL F_TIMESPAN_DEST F_REGTIME F_ORDER_ID F_CARNUM F_PHOTOPATH" } },
        };

        private readonly string deviceFile;
        private readonly string storeDir;
        private readonly HttpListener listener = new HttpListener();

        public Server(string deviceFile, int port, string storeDir)
        {
            this.deviceFile = Path.GetFullPath(deviceFile);
            this.storeDir = Path.GetFullPath(storeDir ?? Path.Combine(Path.GetDirectoryName(this.deviceFile), "uploads"));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: Server.exe <device list file> [port] [store folder]");
                return;
            }
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 8731, args.Length > 2 ? args[2] : null);
            server.Start();
            Console.WriteLine("Listening on " + string.Join(" ", server.listener.Prefixes) + ", storing in " + server.storeDir);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                try
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(answer(body));
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Reads the call out of the SOAP request and wraps the method's result in the response.
        /// </summary>
        private string answer(string request)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(request);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", SOAP_NS);
            ns.AddNamespace("ws", NS);
            XmlElement call = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
            XmlNode device = doc.SelectSingleNode("/soap:Envelope/soap:Header/ws:Header/ws:DeviceId", ns);
            string method = call.LocalName;
            string result = invoke(method, device == null ? "" : device.InnerText.Trim(), call);
            Console.WriteLine(System.DateTime.Now.ToString("HH:mm:ss") + " " + method + " -> " + result);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SOAP_NS + "\"><soap:Body><"
                + method + "Response xmlns=\"" + NS + "\"><" + method + "Result>" + System.Security.SecurityElement.Escape(result) + "</"
                + method + "Result></" + method + "Response></soap:Body></soap:Envelope>";
        }

        private string invoke(string method, string deviceId, XmlElement call)
        {
            string now = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            if (method == "activeDevice")
            {
                // An unknown device gets an empty reply; a known one its status, ids and the time.
                string[] d = findDevice(param(call, "imei"));
                return d == null ? "" : d[4] + "$" + d[1] + "$" + d[2] + "$" + d[3] + "$" + now;
            }
            string[] dev = findDevice(deviceId);
            if (method == "syncDateTime")
            {
                return dev == null ? "4" : dev[4] != "1" ? "5" : now;
            }
            string[] upload;
            if (!uploads.TryGetValue(method, out upload))
            {
                throw new Exception("Unknown method " + method);
            }
            if (dev == null) return "2";
            if (dev[4] != "1") return "3";

            XmlDocument record = new XmlDocument();
            try
            {
                string xml = Encoding.GetEncoding("GB2312").GetString(Convert.FromBase64String(param(call, upload[0])));
                record.LoadXml(xml);
            }
            catch (Exception)
            {
                return "1";
            }
            XmlElement root = record.DocumentElement;
            if (root.LocalName != upload[1] || root[upload[2]] == null || root[upload[2]].InnerText.Trim() == "")
            {
                return "1";
            }
            foreach (string field in upload[3].Split(' '))
            {
                if (root[field] == null) return "1";
            }
            try
            {
                string dir = Path.Combine(storeDir, method);
                Directory.CreateDirectory(dir);
                string id = root[upload[2]].InnerText.Trim();
                foreach (char c in Path.GetInvalidFileNameChars()) id = id.Replace(c, '_');
                record.Save(Path.Combine(dir, deviceId + "_" + id + ".xml"));
                return "0";
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return "9";
            }
        }

        private static string param(XmlElement call, string name)
        {
            XmlElement e = call[name, NS];
            return e == null ? "" : e.InnerText.Trim();
        }

        /// <summary>
        /// Finds the device's line in the list: IMEI, company id, car id, car code, enabled.
        /// </summary>
        private string[] findDevice(string imei)
        {
            foreach (string line in File.ReadAllLines(deviceFile, Encoding.UTF8))
            {
                string[] d = line.Split(',');
                if (!line.TrimStart().StartsWith("#") && d.Length == 5 && imei != "" && d[0].Trim() == imei)
                {
                    for (int i = 0; i < d.Length; i++) d[i] = d[i].Trim();
                    return d;
                }
            }
            return null;
        }
    }
}
