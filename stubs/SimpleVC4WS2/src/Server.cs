// Stand-in for the product's server (SimpleVC4WS2): the HTTP listener, the SOAP 1.1 dispatcher, the
// sessions and the data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace SimpleVC4WS2
{
    /// <summary>
    /// Serves every XxxSvc.asmx under /SimpleVC4WS2/ on 127.0.0.1: the body's method element is
    /// called on the service class of that name, an exception comes back as a soap:Fault.
    /// </summary>
    public class Server
    {
        public const string BasePath = "/SimpleVC4WS2/";
        internal const string Ns = "http://tempuri.org/";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SessionCookie = "VC4Session";

        /// <summary>
        /// The calls that need no session.
        /// </summary>
        private static readonly List<string> OpenMethods = new List<string> { "GetServiceInfo", "Login", "Logout", "UserRegister", "GetSolutionDataStream_Publish" };

        /// <summary>
        /// Shared by the servers of a process (tests run several at once).
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

        private readonly string dataFile;
        private string savedXml;
        private HttpListener listener;
        private Thread thread;

        /// <summary>
        /// Session id to the user's AutoId.
        /// </summary>
        internal readonly Dictionary<string, long> Sessions = new Dictionary<string, long>();

        /// <summary>
        /// Preview key to the solution's AutoId.
        /// </summary>
        internal readonly Dictionary<string, long> TempKeys = new Dictionary<string, long>();

        internal ServerData Data;

        /// <summary>
        /// Reads the data file (when there is one) and adds or updates the accounts given as
        /// "login:password[:customer name]".
        /// </summary>
        public Server(int port, string dataFile, IEnumerable<string> users)
        {
            Port = port;
            this.dataFile = dataFile;
            Data = dataFile != null && File.Exists(dataFile)
                ? (ServerData)Serializer(typeof(ServerData), "ServerData").Deserialize(new StringReader(File.ReadAllText(dataFile)))
                : new ServerData();
            foreach (string user in users)
            {
                string[] parts = user.Split(new[] { ':' }, 3);
                if (parts.Length < 2) throw new ArgumentException("--user login:password[:customer name]");
                Account account = Data.Accounts.Find(x => x.User.LoginId == parts[0]);
                if (account == null)
                {
                    account = new Account { User = new EnEMUser { AutoId = ++Data.LastId, LoginId = parts[0], Name = parts[0] } };
                    Data.Accounts.Add(account);
                }
                account.Password = parts[1];
                if (parts.Length > 2) account.User.CustomerName = parts[2];
            }
            SaveIfChanged();
        }

        public int Port { get; private set; }

        public string BaseUrl { get { return "http://127.0.0.1:" + Port + BasePath; } }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            thread.Join();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                try { Handle(context); }
                catch { }
                finally { context.Response.Close(); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string name = context.Request.Url.AbsolutePath.Substring(BasePath.Length);
            if (name == "WebPublish.aspx")
            {
                WebPublish(context);
                return;
            }
            Type type = name.EndsWith(".asmx") ? Type.GetType(GetType().Namespace + "." + name.Substring(0, name.Length - 5)) : null;
            if (type == null || !type.IsSubclassOf(typeof(SvcBase)))
            {
                context.Response.StatusCode = 404;
                return;
            }
            MemoryStream output = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            writer.WriteStartElement("soap", "Envelope", SoapNs);
            writer.WriteStartElement("Body", SoapNs);
            try
            {
                Call(type, context, writer);
                SaveIfChanged();
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                writer.WriteStartElement("Fault", SoapNs);
                writer.WriteElementString("faultcode", "", "soap:Server");
                writer.WriteElementString("faultstring", "", ex.Message);
                writer.WriteEndElement();
                context.Response.StatusCode = 500;
            }
            writer.WriteEndDocument();
            writer.Flush();
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
        }

        /// <summary>
        /// The published data of a solution as XML, for solutionId with publishKey or tempKey in the query.
        /// </summary>
        private void WebPublish(HttpListenerContext context)
        {
            long solutionId;
            long.TryParse(context.Request.QueryString["solutionId"], out solutionId);
            var data = new SimpleVC4SlnPublishSvc { Server = this }.GetPublishData(solutionId, context.Request.QueryString["publishKey"], context.Request.QueryString["tempKey"]);
            context.Response.ContentType = "text/xml; charset=utf-8";
            if (data.Value == null) context.Response.StatusCode = 403;
            XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
            if (data.Value != null)
                Serializer(typeof(DataContainerSln_Publish), "DataContainerSln_Publish").Serialize(writer, data.Value);
            else
                writer.WriteElementString("Refused", data.Key.GetDescription());
            writer.Flush();
        }

        /// <summary>
        /// Deserializes each parameter from the child element of its name, calls the method and
        /// writes its MethodResponse, or throws.
        /// </summary>
        private void Call(Type type, HttpListenerContext context, XmlWriter writer)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(context.Request.InputStream);
            XmlElement call = null;
            foreach (XmlNode node in doc.DocumentElement["Body", SoapNs].ChildNodes)
                if (node is XmlElement) { call = (XmlElement)node; break; }
            MethodInfo method = call == null ? null : type.GetMethod(call.LocalName, BindingFlags.Public | BindingFlags.Instance);
            if (method == null) throw new Exception("无此方法: " + (call == null ? "" : call.LocalName));

            SvcBase svc = (SvcBase)Activator.CreateInstance(type);
            svc.Server = this;
            Cookie cookie = context.Request.Cookies[SessionCookie];
            long userId;
            if (cookie != null && Sessions.TryGetValue(cookie.Value, out userId))
            {
                svc.SessionId = cookie.Value;
                svc.Account = Data.Accounts.Find(x => x.User.AutoId == userId);
            }
            if (svc.Account == null && !OpenMethods.Contains(method.Name))
                throw new Exception("未登录或登录已过期, 请重新登录");

            ParameterInfo[] ps = method.GetParameters();
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                XmlElement element = call[ps[i].Name, Ns];
                if (element != null)
                    args[i] = Serializer(ps[i].ParameterType, ps[i].Name).Deserialize(new XmlNodeReader(element));
                else if (ps[i].ParameterType.IsArray)
                    args[i] = Array.CreateInstance(ps[i].ParameterType.GetElementType(), 0);
                else if (ps[i].ParameterType.IsValueType)
                    args[i] = Activator.CreateInstance(ps[i].ParameterType);
            }
            string session = svc.SessionId;
            object result = method.Invoke(svc, args);
            if (svc.SessionId != null && svc.SessionId != session)
                context.Response.AppendHeader("Set-Cookie", SessionCookie + "=" + svc.SessionId + "; Path=" + BasePath);

            writer.WriteStartElement(method.Name + "Response", Ns);
            if (result != null)
                Serializer(method.ReturnType, method.Name + "Result").Serialize(writer, result);
            writer.WriteEndElement();
        }

        private static XmlSerializer Serializer(Type type, string elementName)
        {
            string key = type.FullName + "|" + elementName;
            XmlSerializer serializer;
            lock (serializers)
                if (!serializers.TryGetValue(key, out serializer))
                    serializers[key] = serializer = new XmlSerializer(type, null, new Type[0], new XmlRootAttribute(elementName) { Namespace = Ns }, Ns);
            return serializer;
        }

        /// <summary>
        /// Writes the data file when the data differ from what was last written.
        /// </summary>
        private void SaveIfChanged()
        {
            if (dataFile == null) return;
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                Serializer(typeof(ServerData), "ServerData").Serialize(writer, Data);
            if (text.ToString() == savedXml) return;
            File.WriteAllText(dataFile, text.ToString());
            savedXml = text.ToString();
        }
    }
}
