// Stand-in for the map service the map form (005_NORRAFEN haritafrm) asks: the geocoder
// (/maps/geo?q=ADDRESS&output=csv) and the static map image (/maps/api/staticmap?...).
// Bound to 127.0.0.1 on the port given on the command line. It geocodes from a table of its own (adresler.txt beside
// the program, or the file given as second argument; one "address|latitude|longitude" a line) and answers as the
// geocoder's csv output does ("200,8,latitude,longitude"); an address not in the table gets 404 Not Found. A map image
// request gets a blank PNG of the asked size. Each request is written to standard output as "METHOD URL".
// usage: mono MapServer.exe PORT [TABLE]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;

namespace MapServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string tablo = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adresler.txt");
            var adresler = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string satir in File.ReadAllLines(tablo, Encoding.UTF8))
            {
                string[] p = satir.Split('|');
                if (p.Length == 3) adresler[Anahtar(p[0])] = p[1].Trim() + "," + p[2].Trim();
            }

            var dinleyici = new HttpListener();
            dinleyici.Prefixes.Add("http://127.0.0.1:" + port + "/");
            dinleyici.Start();
            Console.WriteLine("LISTENING " + port);
            while (true)
            {
                HttpListenerContext c = dinleyici.GetContext();
                Console.WriteLine(c.Request.HttpMethod + " " + c.Request.RawUrl);
                try
                {
                    Cevapla(c, adresler);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
                finally
                {
                    c.Response.Close();
                }
            }
        }

        static string Anahtar(string adres)
        {
            return string.Join(" ", adres.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        static Dictionary<string, string> Sorgu(string rawUrl)
        {
            var d = new Dictionary<string, string>();
            int q = rawUrl.IndexOf('?');
            if (q < 0) return d;
            foreach (string parca in rawUrl.Substring(q + 1).Split('&'))
            {
                int e = parca.IndexOf('=');
                if (e > 0) d[parca.Substring(0, e)] = Uri.UnescapeDataString(parca.Substring(e + 1).Replace('+', ' '));
            }
            return d;
        }

        static void Cevapla(HttpListenerContext c, Dictionary<string, string> adresler)
        {
            string yol = c.Request.Url.AbsolutePath;
            Dictionary<string, string> sorgu = Sorgu(c.Request.RawUrl);
            string deger;
            if (yol == "/maps/geo")
            {
                string konum;
                if (!sorgu.TryGetValue("q", out deger) || !adresler.TryGetValue(Anahtar(deger), out konum))
                {
                    c.Response.StatusCode = 404;
                    return;
                }
                Yaz(c, "text/plain", Encoding.ASCII.GetBytes("200,8," + konum));
            }
            else if (yol == "/maps/api/staticmap")
            {
                int en = 512, boy = 512;
                if (sorgu.TryGetValue("size", out deger))
                {
                    string[] b = deger.Split('x');
                    en = int.Parse(b[0]);
                    boy = int.Parse(b[1]);
                }
                using (var resim = new Bitmap(en, boy))
                using (var ms = new MemoryStream())
                {
                    using (Graphics g = Graphics.FromImage(resim)) g.Clear(Color.White);
                    resim.Save(ms, ImageFormat.Png);
                    Yaz(c, "image/png", ms.ToArray());
                }
            }
            else
            {
                c.Response.StatusCode = 404;
            }
        }

        static void Yaz(HttpListenerContext c, string tur, byte[] veri)
        {
            c.Response.ContentType = tur;
            c.Response.ContentLength64 = veri.Length;
            c.Response.OutputStream.Write(veri, 0, veri.Length);
        }
    }
}
