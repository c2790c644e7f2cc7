using System;
using System.Windows.Forms;

namespace LorriNo
{
	/// <summary>
	/// The main form's yes/no question (Mainfrm.onay): FENLATIA's message box, true for Evet.
	/// </summary>
	public class onayfrm : FENLATIA.mesajfrm
	{
		public onayfrm() : base("",true)
		{
		}

		public bool onay(string metin)
		{
			this.lbl_mesaj.Text=lang.LANG(metin);
			this.btn_evet.Text=lang.LANG("Evet");
			this.btn_hayir.Text=lang.LANG("Hayır");
			return this.ShowDialog()==DialogResult.Yes;
		}
	}
}
