/*
 * Shows a modal window with a static map image loaded into an embedded browser. Each static
 * Harita_Getir overload creates a form, records a mode in durum and fills the center and marker
 * coordinates, geocoding an address through Ver_Url where one is given. It then blocks in
 * ShowDialog until the form closes. On load, setting the zoom selection triggers the first
 * Getir_Harita call, and the arrow buttons and zoom list later rebuild the image URL from the
 * shared center and marker fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Media;
using System.Net;

namespace NORRAFEN
{
    public class haritafrm : Form
    {
        /// <summary>
        /// Base address of the geocoding and map image service (Mainfrm.HARITASUNUCU).
        /// </summary>
        public static string sunucu = "http://maps.google.com";
        private Timer timer1;
        private Button btn_kapat;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Label label1;
        private PictureBox btn_asagi;
        private PictureBox btn_yukari;
        private PictureBox btn_sag;
        private ComboBox cmb_zoom;
        private PictureBox btn_sol;
        private Panel panel1;
        private WebBrowser webBrowser1;
        private Label lbl_metin;
        public PictureBox arkaplan;
        
        /// <summary>
        /// Getir_Harita adds the second, green marker only when this is 2 or 3.
        /// </summary>
        private int durum=0;
        /*0=Adres
          1=Konum
          2=Adres-Konum
          3=Hedef-Konum
         */
        private string new_url;
        /// <summary>
        /// Coordinates are kept as strings and pasted into URLs as given, enlem first in each pair
        /// and boylam second.
        /// </summary>
        private string adres_marker_enlem;
        private string adres_marker_boylam;
        /// <summary>
        /// These start equal to the first marker and are moved by the arrow buttons, while the
        /// marker fields keep the values a Harita_Getir overload set.
        /// </summary>
        private string center_enlem;
        private string center_boylam;
        private string konum_marker_enlem;
        private string konum_marker_boylam;
       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       /// <summary>
       /// The layout puts a toolbar (arrow images docked left, zoom list 1 to 18) above a scrolling
       /// panel that holds the browser. The form is borderless, maximized and has no control box,
       /// so the X button is the visible way to close it.
       /// </summary>
       private void InitializeComponent()
       {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(haritafrm));
           this.timer1 = new System.Windows.Forms.Timer();
           this.btn_kapat = new System.Windows.Forms.Button();
           this.panel3 = new System.Windows.Forms.Panel();
           this.panel4 = new System.Windows.Forms.Panel();
           this.panel5 = new System.Windows.Forms.Panel();
           this.label1 = new System.Windows.Forms.Label();
           this.btn_asagi = new System.Windows.Forms.PictureBox();
           this.btn_yukari = new System.Windows.Forms.PictureBox();
           this.btn_sag = new System.Windows.Forms.PictureBox();
           this.cmb_zoom = new System.Windows.Forms.ComboBox();
           this.btn_sol = new System.Windows.Forms.PictureBox();
           this.panel1 = new System.Windows.Forms.Panel();
           this.webBrowser1 = new System.Windows.Forms.WebBrowser();
           this.lbl_metin = new System.Windows.Forms.Label();
           this.arkaplan = new System.Windows.Forms.PictureBox();
           this.panel3.SuspendLayout();
           this.panel4.SuspendLayout();
           this.panel5.SuspendLayout();
           this.panel1.SuspendLayout();
           this.SuspendLayout();
           // 
           // timer1
           // 
           this.timer1.Interval = 10;
           this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
           // 
           // btn_kapat
           // 
           this.btn_kapat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
           this.btn_kapat.Location = new System.Drawing.Point(177, 256);
           this.btn_kapat.Name = "btn_kapat";
           this.btn_kapat.Size = new System.Drawing.Size(55, 28);
           this.btn_kapat.TabIndex = 2;
           this.btn_kapat.Text = "X";
           this.btn_kapat.Click += new System.EventHandler(this.btn_kapat_Click_1);
           // 
           // panel3
           // 
           this.panel3.BackColor = System.Drawing.Color.Black;
           this.panel3.Controls.Add(this.panel4);
           this.panel3.Location = new System.Drawing.Point(4, 41);
           this.panel3.Name = "panel3";
           this.panel3.Size = new System.Drawing.Size(231, 210);
           // 
           // panel4
           // 
           this.panel4.Controls.Add(this.panel5);
           this.panel4.Controls.Add(this.panel1);
           this.panel4.Location = new System.Drawing.Point(1, 1);
           this.panel4.Name = "panel4";
           this.panel4.Size = new System.Drawing.Size(227, 206);
           // 
           // panel5
           // 
           this.panel5.Controls.Add(this.label1);
           this.panel5.Controls.Add(this.btn_asagi);
           this.panel5.Controls.Add(this.btn_yukari);
           this.panel5.Controls.Add(this.btn_sag);
           this.panel5.Controls.Add(this.cmb_zoom);
           this.panel5.Controls.Add(this.btn_sol);
           this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
           this.panel5.Location = new System.Drawing.Point(0, 0);
           this.panel5.Name = "panel5";
           this.panel5.Size = new System.Drawing.Size(227, 23);
           // 
           // label1
           // 
           this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
           this.label1.Location = new System.Drawing.Point(69, 4);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(51, 13);
           this.label1.Text = "Zoom :";
           // 
           // btn_asagi
           // 
           this.btn_asagi.Dock = System.Windows.Forms.DockStyle.Left;
           this.btn_asagi.Image = ((System.Drawing.Image)(resources.GetObject("btn_asagi.Image")));
           this.btn_asagi.Location = new System.Drawing.Point(49, 0);
           this.btn_asagi.Name = "btn_asagi";
           this.btn_asagi.Size = new System.Drawing.Size(17, 23);
           this.btn_asagi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
           this.btn_asagi.Click += new System.EventHandler(this.btn_asagi_Click);
           // 
           // btn_yukari
           // 
           this.btn_yukari.Dock = System.Windows.Forms.DockStyle.Left;
           this.btn_yukari.Image = ((System.Drawing.Image)(resources.GetObject("btn_yukari.Image")));
           this.btn_yukari.Location = new System.Drawing.Point(32, 0);
           this.btn_yukari.Name = "btn_yukari";
           this.btn_yukari.Size = new System.Drawing.Size(17, 23);
           this.btn_yukari.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
           this.btn_yukari.Click += new System.EventHandler(this.btn_yukari_Click);
           // 
           // btn_sag
           // 
           this.btn_sag.Dock = System.Windows.Forms.DockStyle.Left;
           this.btn_sag.Image = ((System.Drawing.Image)(resources.GetObject("btn_sag.Image")));
           this.btn_sag.Location = new System.Drawing.Point(16, 0);
           this.btn_sag.Name = "btn_sag";
           this.btn_sag.Size = new System.Drawing.Size(16, 23);
           this.btn_sag.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
           this.btn_sag.Click += new System.EventHandler(this.btn_sag_Click);
           // 
           // cmb_zoom
           // 
           this.cmb_zoom.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
           this.cmb_zoom.Items.Add("1");
           this.cmb_zoom.Items.Add("2");
           this.cmb_zoom.Items.Add("3");
           this.cmb_zoom.Items.Add("4");
           this.cmb_zoom.Items.Add("5");
           this.cmb_zoom.Items.Add("6");
           this.cmb_zoom.Items.Add("7");
           this.cmb_zoom.Items.Add("8");
           this.cmb_zoom.Items.Add("9");
           this.cmb_zoom.Items.Add("10");
           this.cmb_zoom.Items.Add("11");
           this.cmb_zoom.Items.Add("12");
           this.cmb_zoom.Items.Add("13");
           this.cmb_zoom.Items.Add("14");
           this.cmb_zoom.Items.Add("15");
           this.cmb_zoom.Items.Add("16");
           this.cmb_zoom.Items.Add("17");
           this.cmb_zoom.Items.Add("18");
           this.cmb_zoom.Location = new System.Drawing.Point(126, 1);
           this.cmb_zoom.Name = "cmb_zoom";
           this.cmb_zoom.Size = new System.Drawing.Size(41, 19);
           this.cmb_zoom.TabIndex = 4;
           this.cmb_zoom.SelectedIndexChanged += new System.EventHandler(this.cmb_zoom_SelectedIndexChanged);
           // 
           // btn_sol
           // 
           this.btn_sol.Dock = System.Windows.Forms.DockStyle.Left;
           this.btn_sol.Image = ((System.Drawing.Image)(resources.GetObject("btn_sol.Image")));
           this.btn_sol.Location = new System.Drawing.Point(0, 0);
           this.btn_sol.Name = "btn_sol";
           this.btn_sol.Size = new System.Drawing.Size(16, 23);
           this.btn_sol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
           this.btn_sol.Click += new System.EventHandler(this.btn_sol_Click);
           // 
           // panel1
           // 
           this.panel1.AutoScroll = true;
           this.panel1.BackColor = System.Drawing.Color.Black;
           this.panel1.Controls.Add(this.webBrowser1);
           this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
           this.panel1.Location = new System.Drawing.Point(0, 24);
           this.panel1.Name = "panel1";
           this.panel1.Size = new System.Drawing.Size(227, 182);
           // 
           // webBrowser1
           // 
           this.webBrowser1.Location = new System.Drawing.Point(0, 0);
           this.webBrowser1.Name = "webBrowser1";
           this.webBrowser1.Size = new System.Drawing.Size(208, 109);
           // 
           // lbl_metin
           // 
           this.lbl_metin.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
           this.lbl_metin.Location = new System.Drawing.Point(3, 4);
           this.lbl_metin.Name = "lbl_metin";
           this.lbl_metin.Size = new System.Drawing.Size(228, 30);
           this.lbl_metin.Text = "lbl";
           // 
           // arkaplan
           // 
           this.arkaplan.Location = new System.Drawing.Point(0, 0);
           this.arkaplan.Name = "arkaplan";
           this.arkaplan.Size = new System.Drawing.Size(239, 324);
           this.arkaplan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
           // 
           // haritafrm
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
           this.ClientSize = new System.Drawing.Size(640, 480);
           this.ControlBox = false;
           this.Controls.Add(this.lbl_metin);
           this.Controls.Add(this.btn_kapat);
           this.Controls.Add(this.panel3);
           this.Controls.Add(this.arkaplan);
           this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
           this.Name = "haritafrm";
           this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
           this.Load += new System.EventHandler(this.frm_nvgs_Load);
           this.panel3.ResumeLayout(false);
           this.panel4.ResumeLayout(false);
           this.panel5.ResumeLayout(false);
           this.panel1.ResumeLayout(false);
           this.ResumeLayout(false);

       }

      

       private System.ComponentModel.IContainer components = null;

        public haritafrm()
        {
            InitializeComponent();
        }

        //TEMEL FONKSIYONLAR
        public static int Harita_Getir(string adres,string metin)
        {
            //GPS DEĞERLERİ ALINIYOR
            haritafrm frm = new haritafrm();
            frm.durum = 0;
            try
            {
                // The address is appended to the geocoding query unchanged, and the reply is read
                // as comma-separated text.
                string adres_url = sunucu + "/maps/geo?q=" + adres + " &output=csv&key=";
                string konumlar = frm.Ver_Url(adres_url);
                // The third and fourth fields become the marker. A null reply, fewer than four
                // fields or a failed request all land in the catch, which disposes the form and
                // returns -1.
                frm.adres_marker_enlem = konumlar.Split(',')[2];
                frm.adres_marker_boylam = konumlar.Split(',')[3];
                frm.center_enlem = frm.adres_marker_enlem;
                frm.center_boylam = frm.adres_marker_boylam;
            }
            catch (Exception ex)
            {
                frm.Dispose();
                return -1;
            }
            try
            {
                 //HARİTA LİNKİNİ OLUŞTUR
                frm.new_url = sunucu + "/maps/api/staticmap?zoom=12&size=512x512&maptype=roadmap"+
                                "&sensor=true&center=" + frm.adres_marker_enlem + "," + frm.adres_marker_boylam
                                +"&markers=color:red|label:A|"+frm.adres_marker_enlem+","+frm.adres_marker_boylam;
             }
            catch
            {
                 frm.Dispose();
                 return -2;
            }
            frm.lbl_metin.Text = metin;
            // Blocks until the form is closed, so 0 reports only that the dialog ended.
            frm.ShowDialog();
            frm.Dispose();
            return 0;
        }

        public static int Harita_Getir(string X, string Y,string metin)
        {
            //GPS DEĞERLERİ ALINIYOR
                haritafrm frm = new haritafrm();
                frm.durum = 1;
                // Coordinates are taken without checks. The arrow buttons later parse the center
                // with the invariant culture, so it needs '.' as the decimal separator, e.g.
                // "41.01".
                frm.adres_marker_enlem = X;
                frm.adres_marker_boylam = Y;
                frm.center_enlem = X;
                frm.center_boylam = Y;
                try
                {
                    //HARİTA LİNKİNİ OLUŞTUR
                    frm.new_url = sunucu + "/maps/api/staticmap?zoom=12&size=512x512&maptype=roadmap" +
                                    "&sensor=true&center=" + X + "," + Y
                                    + "&markers=color:green|label:A|" + X + "," + Y;
                }
                catch
                {
                    frm.Dispose();
                    return -2;
                }
                frm.lbl_metin.Text = metin;
            frm.ShowDialog();
                frm.Dispose();
                return 0;
            
        }
        public static int Harita_Getir(string X, string Y,string adres, string metin)
        {
            //GPS DEĞERLERİ ALINIYOR
            haritafrm frm = new haritafrm();
            frm.durum=2;
            try
            {
                string adres_url = sunucu + "/maps/geo?q=" + adres + " &output=csv&key=";
                string konumlar = frm.Ver_Url(adres_url);
                frm.adres_marker_enlem = konumlar.Split(',')[2];
                frm.adres_marker_boylam = konumlar.Split(',')[3];
                frm.center_enlem = frm.adres_marker_enlem;
                frm.center_boylam = frm.adres_marker_boylam;
                // The given point becomes the second, green marker, while the map stays centred on
                // the geocoded address.
                frm.konum_marker_enlem = X;
                frm.konum_marker_boylam = Y;
            }
            catch (Exception ex)
            {
                frm.Dispose();
                return -1;
            }
            try
            {
                //HARİTA LİNKİNİ OLUŞTUR
                frm.new_url = sunucu + "/maps/api/staticmap?zoom=12&size=512x512&maptype=roadmap" +
                                "&sensor=true&center=" + frm.adres_marker_enlem +"," + frm.adres_marker_boylam
                                + "&markers=color:red|label:A|" + frm.adres_marker_enlem + "," + frm.adres_marker_boylam
                                + "&markers=color:green|label:K|" + X + "," + Y;
            }
            catch (Exception ex)
            {
                frm.Dispose();
                return -2;
            }
            frm.lbl_metin.Text = metin;
            frm.ShowDialog();
            frm.Dispose();
            return 0;
        }
        public static int Harita_Getir(string X1, string Y1,string X2, string Y2, string metin)
        {
            //GPS DEĞERLERİ ALINIYOR
            haritafrm frm = new haritafrm();
            frm.durum = 3;
            // The map is centred on the first point, with the second point as the green marker.
            frm.center_enlem = X1;
            frm.center_boylam = Y1;
            frm.adres_marker_enlem = X1;
            frm.adres_marker_boylam = Y1;
            frm.konum_marker_enlem = X2;
            frm.konum_marker_boylam = Y2;
            try
            {
                //HARİTA LİNKİNİ OLUŞTUR
                frm.new_url = sunucu + "/maps/api/staticmap?zoom=12&size=512x512&maptype=roadmap" +
                                "&sensor=true&center=" + X1 + ","+ Y1
                                + "&markers=color:red|label:A|" + X1 + "," + Y1
                                + "&markers=color:green|label:K|" +X2 + "," + Y2;
            }
            catch
            {
                frm.Dispose();
                return -2;
            }
            frm.lbl_metin.Text = metin;
            frm.ShowDialog();
            frm.Dispose();
            return 0;
        }

        /// <summary>
        /// Fetches a URL and returns its body as ASCII text, or null when the body is empty.
        /// </summary>
        private string Ver_Url(string giden)
        {
            string sonuc = null;

            StringBuilder sb = new StringBuilder();
            byte[] buf = new byte[8192];

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(giden);
            // The timeout is 10000 ms. Errors from GetResponse are not caught here and reach the
            // caller's catch.
            webRequest.Timeout = 10000;
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            Stream resStream = webResponse.GetResponseStream();
            int count = 0;
            do
            {
                count = resStream.Read(buf, 0, buf.Length);
                if (count != 0)
                {
                    // Each chunk of up to 8192 bytes is decoded on its own. sonuc only marks that
                    // at least one byte was read, since sb holds the full text.
                    sonuc = Encoding.ASCII.GetString(buf, 0, count);
                    sb.Append(sonuc);
                }
            }
            while (count > 0);
            return sonuc == null ? null : sb.ToString();
        }

        private void Getir_Harita(string center_lat,string center_lon,string adres_lat,string adres_lon,string konum_lat,string konum_lon)
        {
            string url;
            
                // The zoom comes from the list text. Load selects index 11, which gives "zoom=12".
                url = sunucu + "/maps/api/staticmap?zoom="+cmb_zoom.Text+"&size=512x512&maptype=roadmap" +
                                "&sensor=true&center=" + center_lat + "," + center_lon
                                +"&markers=color:red|label:A|"+adres_lat+","+adres_lon;
                // Modes 0 and 1 show only marker A, and modes 2 and 3 add marker K.
                if (durum >= 2)
                {
                    url = url + "&markers=color:green|label:K|" + konum_lat + "," + konum_lon;
                }
                try
                {
                    // A URL that Uri rejects lands in the catch and shows a message instead of a
                    // map.
                    webBrowser1.Url = new Uri(url);
                }
                catch (Exception ex)
                {
                        MessageBox.Show("Harita Yüklenemiyor.","Hata:");
                }
        }

        private void frm_nvgs_Load(object sender, EventArgs e)
        {
            // A null background leaves the backdrop empty.
            arkaplan.Image = MapLibrary.background;
            // Matches the 512x512 size requested from the map service, so the scrolling panel
            // around it can scroll.
            webBrowser1.Size = new Size(512,512);
            // This selection raises SelectedIndexChanged, which loads the first map.
            cmb_zoom.SelectedIndex = 11;
            // The timer fires once, 10 ms later.
            timer1.Enabled = true;
        }

        private void btn_sol_Click(object sender, EventArgs e)
        {
            // Each click moves the center by 0.002 in boylam, e.g. "29" becomes "28.998". A center
            // that does not parse as a number throws here.
            center_boylam = (Convert.ToDouble(center_boylam, CultureInfo.InvariantCulture) - 0.002).ToString(CultureInfo.InvariantCulture);
            Getir_Harita(center_enlem, center_boylam, adres_marker_enlem, adres_marker_boylam, konum_marker_enlem, konum_marker_boylam);

        }

        private void btn_sag_Click(object sender, EventArgs e)
        {
            center_boylam = (Convert.ToDouble(center_boylam, CultureInfo.InvariantCulture) + 0.002).ToString(CultureInfo.InvariantCulture);
            Getir_Harita(center_enlem, center_boylam, adres_marker_enlem, adres_marker_boylam, konum_marker_enlem, konum_marker_boylam);

        }

        /// <summary>
        /// Up raises enlem by 0.002 and down lowers it. The markers stay where they were.
        /// </summary>
        private void btn_yukari_Click(object sender, EventArgs e)
        {
            center_enlem = (Convert.ToDouble(center_enlem, CultureInfo.InvariantCulture) + 0.002).ToString(CultureInfo.InvariantCulture);
            Getir_Harita(center_enlem, center_boylam, adres_marker_enlem, adres_marker_boylam, konum_marker_enlem, konum_marker_boylam);
        }

        private void btn_asagi_Click(object sender, EventArgs e)
        {
            center_enlem = (Convert.ToDouble(center_enlem, CultureInfo.InvariantCulture) - 0.002).ToString(CultureInfo.InvariantCulture);
            Getir_Harita(center_enlem, center_boylam, adres_marker_enlem, adres_marker_boylam, konum_marker_enlem, konum_marker_boylam);
        }

        private void cmb_zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            Getir_Harita(center_enlem, center_boylam, adres_marker_enlem, adres_marker_boylam, konum_marker_enlem, konum_marker_boylam);
        }

        private void btn_kapat_Click(object sender, EventArgs e)
        {
        }

        private void btn_adres_bul_Click(object sender, EventArgs e)
        {
           
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Scrolls toward the middle of the 512x512 browser, then turns itself off so this runs
            // only once.
            panel1.AutoScrollPosition = new Point(150, 160);
            timer1.Enabled = false;
        }

        private void arkaplan_Paint_1(object sender, PaintEventArgs e)
        {

        }

       private void btn_kapat_Click_1(object sender, EventArgs e)
       {
           // Ends ShowDialog in the Harita_Getir overload that opened this form, which then
           // disposes it.
           this.Close();
       }

      
    }
}
