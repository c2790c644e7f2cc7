using System;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The program's language. Turkish is the code's own text, so LANG gives a Turkish text back as it
	/// is; CURRENTLANG is set from the "ayar" key DIL by Mainfrm.ayaroku().
	/// </summary>
	public class lang
	{
		public static string CURRENTLANG="TUR";

		public static string LANG(string metin)
		{
			return metin;
		}

		/// <summary>
		/// Puts a control's caption through LANG.
		/// </summary>
		public static void LANGOBJ(Control nesne)
		{
			nesne.Text=LANG(nesne.Text);
		}
	}
}
