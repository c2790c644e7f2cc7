using System;

namespace LorriNo
{
	/// <summary>
	/// The main form's message box (Mainfrm.mesaj): FENLATIA's message box, the text and one Tamam button.
	/// </summary>
	public class Mesajfrm : FENLATIA.mesajfrm
	{
		public Mesajfrm() : base("",false)
		{
		}

		public void mesaj(string metin)
		{
			this.lbl_mesaj.Text=lang.LANG(metin);
			this.btn_evet.Text=lang.LANG("Tamam");
			this.ShowDialog();
		}
	}
}
