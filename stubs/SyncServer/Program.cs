// Stand-in for the head-office sync web service (the ASP.NET service LEDMobilWS / ledmobilsyncwebservice
// "Service1" at .../ledmobilsync/service.asmx that the handheld's SyncLibrary and the invoice form's
// pallet lookup call). A console program: SOAP 1.1 over HTTP on 127.0.0.1 only, any path.
//   mono SyncServer.exe PORT [STORE] [SCHEMA]
// STORE: its SQLite file (default SyncServer.db in the current folder), made from SCHEMA (default
// 011_LorriNo/data/LEDMobil_DB.sql, looked for above the program's folder) when missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SyncServer
{
    public class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Tempuri = "http://tempuri.org/";

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono SyncServer.exe PORT [STORE] [SCHEMA]");
                return 2;
            }
            string depoDosya = args.Length > 1 ? args[1] : "SyncServer.db";
            string sema = args.Length > 2 ? args[2] : SemaBul();
            Servis servis = new Servis(new Depo(depoDosya, sema));

            HttpListener dinleyici = new HttpListener();
            dinleyici.Prefixes.Add("http://127.0.0.1:" + port + "/");
            dinleyici.Start();
            Console.WriteLine("SyncServer: http://127.0.0.1:" + port + "/ledmobilsync/service.asmx, store " + Path.GetFullPath(depoDosya));
            // Requests are taken and answered one at a time on this thread, where ASP.NET would
            // serve them in parallel.
            while (true)
            {
                HttpListenerContext c = dinleyici.GetContext();
                try
                {
                    Cevapla(servis, c);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                finally
                {
                    c.Response.Close();
                }
            }
        }

        static string SemaBul()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (d != null)
            {
                string f = Path.Combine(d, "011_LorriNo", "data", "LEDMobil_DB.sql");
                if (File.Exists(f)) return f;
                d = Path.GetDirectoryName(d);
            }
            throw new FileNotFoundException("011_LorriNo/data/LEDMobil_DB.sql not found; give it as the third argument");
        }

        static void Cevapla(Servis servis, HttpListenerContext c)
        {
            string istek;
            using (StreamReader r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) istek = r.ReadToEnd();

            string islem = "";
            Dictionary<string, string> p = new Dictionary<string, string>();
            Sonuc sonuc;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(istek);
                // The operation comes from the first element of a SOAP 1.1 Body, and the
                // SOAPAction header is ignored. ASP.NET, by contrast, routes .asmx calls by
                // SOAPAction by default and also accepts SOAP 1.2, which here finds no Body and is
                // answered as an error.
                XmlElement govde = (XmlElement)doc.GetElementsByTagName("Body", SoapNs)[0];
                foreach (XmlNode n in govde.ChildNodes)
                {
                    if (n is XmlElement) { islem = n.LocalName; break; }
                }
                foreach (XmlNode n in govde[islem, Tempuri].ChildNodes)
                {
                    if (n is XmlElement) p[n.LocalName] = n.InnerText;
                }
                sonuc = servis.Calistir(islem, p, "http://127.0.0.1:" + c.Request.Url.Port + c.Request.Url.AbsolutePath);
            }
            catch (Exception e)
            {
                // Errors go back as ERROR=true: the client catches only WebException, never a SOAP fault.
                sonuc = Sonuc.Hata(e.Message);
            }
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + islem + (sonuc.ERROR ? " ERROR: " + sonuc.ERRORMSG : ""));

            MemoryStream ms = new MemoryStream();
            XmlWriterSettings ayar = new XmlWriterSettings();
            ayar.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(ms, ayar))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                w.WriteStartElement(islem + "Response", Tempuri);
                XmlRootAttribute kok = new XmlRootAttribute(islem + "Result");
                kok.Namespace = Tempuri;
                new XmlSerializer(typeof(Sonuc), kok).Serialize(w, sonuc);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            byte[] govdeBayt = ms.ToArray();
            // The status is 200 even for errors, where ASP.NET answers a failed call with a fault
            // and status 500.
            c.Response.StatusCode = 200;
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = govdeBayt.Length;
            c.Response.OutputStream.Write(govdeBayt, 0, govdeBayt.Length);
        }
    }
}
