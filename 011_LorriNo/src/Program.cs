using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The start of the program. Every file (LEDMobil_DB, the .led files) is named relative to the
	/// working folder, so the program runs in the folder that holds them (or the one given as the
	/// first argument).
	/// </summary>
	public static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Environment.CurrentDirectory=args.Length>0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
			hazirla();
			Mainfrm.m.Shown+=new EventHandler(ilkacilis);
			Application.Run(Mainfrm.m);
		}

		/// <summary>
		/// Everything before the main form is shown: screen values, the settings, the main form,
		/// the database connection, the lists the forms search in and the shared pickers.
		/// </summary>
		public static void hazirla()
		{
			Mainfrm.EKRANAUTOSCALEMODE=new SizeF(96F, 96F);
			Mainfrm.EKRANSCALEX=1.0;
			Mainfrm.EKRANSCALEY=1.0;
			Mainfrm.NOKTAAYRACSTR=CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			Mainfrm.NOKTAAYRAC=(Mainfrm.NOKTAAYRACSTR==".");

			Mainfrm.ayaroku();
			BELVIVAN.lib.Ayar_Cihaz(Mainfrm.BARKODKAPATMACIHAZTIPI==1 ? "CASIOIT600" : Mainfrm.BARKODKAPATMACIHAZTIPI==2 ? "BLUEBIRD" : "");
			Mainfrm.m=new Mainfrm();
			Mainfrm.m.Baglanti_Yarat();
			BRAVANIX.lib.LTM_ayar_OS(0);

			Mainfrm.m.ozelkodlariyukle();
			Mainfrm.m.stoktanimdatasetdoldur();
			Mainfrm.m.barkoddetaydatasetdoldur();
			Mainfrm.m.kampanyadatasetdoldur();
			Mainfrm.m.depodatasetdoldur();
			Mainfrm.fatura_stoksecfrm_yarat();
		}

		/// <summary>
		/// The first opening, once the main form is on the screen: the home screen (or the open
		/// visit) and, when the day's km is asked for, the km pad.
		/// </summary>
		public static void ilkacilis(object sender, EventArgs e)
		{
			Mainfrm.m.formilkacilis();
			if (Mainfrm.KILOMETREAYAR==1) Mainfrm.m.kmpanelayar(true);
		}
	}
}
