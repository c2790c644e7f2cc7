using System;
using System.Globalization;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Base address of the map service (ayar HARITASUNUCU); the default is the address the map
		/// form was written with.
		/// </summary>
		public static string HARITASUNUCU = "http://maps.google.com";

		/// <summary>
		/// Sistem (işlemler panel): the device status screen (Bluetooth, WiFi, GPRS, battery, device id).
		/// </summary>
		private void button38_Click(object sender, EventArgs e)
		{
			BRAVANIX.lib.LTM_goster_bilgiekran();
		}

		/// <summary>
		/// Harita (işlemler panel): the current customer on the map, at its GPS position (chtanim
		/// GPSENLEM/GPSBOYLAM, millionths of a degree) or, when it has none, at its address.
		/// </summary>
		private void button46_Click(object sender, EventArgs e)
		{
			NORRAFEN.haritafrm.sunucu = HARITASUNUCU;
			int sonuc;
			if ((chgpsenlem != 0) && (chgpsboylam != 0))
				sonuc = NORRAFEN.MapLibrary.LTM_haritagoster((chgpsenlem / 1000000.0).ToString(CultureInfo.InvariantCulture),
					(chgpsboylam / 1000000.0).ToString(CultureInfo.InvariantCulture), chunvan);
			else
				sonuc = NORRAFEN.MapLibrary.LTM_haritagoster(adres, chunvan);
			if (sonuc == -1) FENLATIA.lib.LTM_mesaj("Adres Haritada Bulunamadı!");
			if (sonuc == -2) FENLATIA.lib.LTM_mesaj("Harita Yüklenemiyor.");
		}
	}
}
