/*
 * Resolves scanned barcodes against the cached stock definition table, looks up unit prices and
 * line discounts, keeps running document numbers in small .led text files, and applies amounts to
 * customer balances in the chtanim table. Barcode lookup first tries each stock row's unit 1 and
 * unit 2 codes, then falls back to detail barcode layouts, so barkoddetaydatasetdoldur must have
 * filled barkoddetaydatatable before that fallback can match. The numbering getters read the last
 * number from a file, and the *arttiryaz methods write its successor back through
 * evraknumarasiarttir. Balance methods keep the in-memory customer record Mainfrm.m and its
 * database row in step, and the customer change flow enforces GPS rules before loading the picked
 * customer.
 */
using System;
using System.Windows.Forms;

using System.Resources;
using System.Web.Services;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using CYREVAN;
using FENLATIA;
using NORRAFEN;
using LEDM_TCP;

namespace LorriNo
{
	public partial class Mainfrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the first row of stoktanimdataset.Tables[0] that the barcode matches, or null.
		/// bulunan tells what matched: 1 or 2 for a unit 1 or unit 2 code, 3 or 4 for detail
		/// barcode layout 1 or 2. miktar gets the matched quantity and ambalajmiktar the package
		/// count read from a detail barcode. All three are zeroed first, so a miss leaves them at
		/// 0. With sadeceyukluler true, rows whose YUKLU is false are skipped.
		/// </summary>
		public DataRow stoktanimkartgetir2(string barkod, ref double miktar, ref int bulunan, ref double ambalajmiktar, bool sadeceyukluler = false)
		{
			bulunan = 0;
			DataRow result = null;
			miktar = 0;
			ambalajmiktar = 0;
			for (int i = 0; i < stoktanimdataset.Tables[0].Rows.Count; i++)
			{
				// A YUKLU value that cannot be converted leaves yuklu true, so such a row is still
				// searched.
				if (sadeceyukluler)
				{
					bool yuklu=true;
					try
					{
						yuklu=Convert.ToBoolean(stoktanimdataset.Tables[0].Rows[i]["YUKLU"]);
					}
					catch {}
					if (!yuklu)
						continue;
				}


				//Birim 1
				int b1kodbaslangic=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B1KODBASLANGIC"]);
				int b1kodboy=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B1KODBOY"]);
				int b1miktarbaslangic=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B1MIKTARBASLANGIC"]);
				int b1miktarboy=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B1MIKTARBOY"]);
				bool b1teraziVar=Convert.ToBoolean(stoktanimdataset.Tables[0].Rows[i]["B1TERAZIVAR"]);
				int b1terazicarpan=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B1TERAZICARPAN"]);
				// A scale unit embeds both the product code and a weight in the barcode, at
				// 1-based positions, hence the -1. Example: code start 1 and length 7, quantity
				// start 8 and length 5, multiplier 1; barcode 270012301250 gives code 2700123 and
				// quantity 1250*1/1000 = 1.25.
				if (b1teraziVar)
				{
					string okunan;
					try
					{
						// A barcode too short for the layout makes Substring throw; the empty
						// result then skips this row instead of ending the search.
						okunan=barkod.Substring(b1kodbaslangic-1,b1kodboy);
					}
					catch {
									okunan="";
					};
					if (okunan!="")
						if (	(((stoktanimdataset.Tables[0].Rows[i]["B1"]).ToString())==okunan)	||
							(((stoktanimdataset.Tables[0].Rows[i]["BARKOD1"]).ToString())==okunan))
					{
						string miktarokunan;
						try
						{
							miktarokunan=barkod.Substring(b1miktarbaslangic-1,b1miktarboy);
							// A weight that does not parse still returns the row, with miktar left
							// at 0.
							miktar=Convert.ToDouble(miktarokunan)*b1terazicarpan/1000;
						}
						catch {
							miktar=0;
						}
						
						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=1;
						break;
					}
				}
				else
				{
					// Without a scale the whole barcode must equal B1 or BARKOD1, and the quantity
					// comes from the row's fixed B1MIKTAR.
					string okunan2=barkod;
					if (	(((stoktanimdataset.Tables[0].Rows[i]["B1"]).ToString())==okunan2)	||
						(((stoktanimdataset.Tables[0].Rows[i]["BARKOD1"]).ToString())==okunan2))
					{
						miktar=Convert.ToDouble(stoktanimdataset.Tables[0].Rows[i]["B1MIKTAR"]);

						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=1;
						break;
					}

				}


				//Birim 2

				int b2kodbaslangic=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B2KODBASLANGIC"]);
				int b2kodboy=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B2KODBOY"]);
				int b2miktarbaslangic=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B2MIKTARBASLANGIC"]);
				int b2miktarboy=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B2MIKTARBOY"]);
				bool b2teraziVar=Convert.ToBoolean(stoktanimdataset.Tables[0].Rows[i]["B2TERAZIVAR"]);
				int b2terazicarpan=Convert.ToInt32(stoktanimdataset.Tables[0].Rows[i]["B2TERAZICARPAN"]);
				// Unit 2 repeats the unit 1 checks on the B2 columns and is reached only when unit
				// 1 of the same row did not match, so unit 1 wins when both would.
				if (b2teraziVar)
				{
					string okunan;
					try
					{
						okunan=barkod.Substring(b2kodbaslangic-1,b2kodboy);
					}
					catch {
									okunan="";
					};
					if (okunan!="")
					if (	(((stoktanimdataset.Tables[0].Rows[i]["B2"]).ToString())==okunan)	||
						(((stoktanimdataset.Tables[0].Rows[i]["BARKOD2"]).ToString())==okunan))
					{
						string miktarokunan;
						try
						{
							miktarokunan=barkod.Substring(b2miktarbaslangic-1,b2miktarboy);
							miktar=Convert.ToDouble(miktarokunan)*b2terazicarpan/1000;
						}
						catch {
							miktar=0;
						}
						
						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=2;
						break;
					}
				}
				else
				{
					string okunan2=barkod;
					if (	(((stoktanimdataset.Tables[0].Rows[i]["B2"]).ToString())==okunan2)	||
						(((stoktanimdataset.Tables[0].Rows[i]["BARKOD2"]).ToString())==okunan2))
					{
						miktar=Convert.ToDouble(stoktanimdataset.Tables[0].Rows[i]["B2MIKTAR"]);

						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=2;
						break;
					}

				}
			}
			// The detail pass runs only when no row matched in the first pass, so a unit code
			// match anywhere in the table takes precedence over a detail match on an earlier row.
			if (bulunan>0) return result;

			//Detay barkodlar
			for (int i = 0; i < stoktanimdataset.Tables[0].Rows.Count; i++)
			{
				// Only rows with a positive DETAYBARKOD1ID are tried; that id selects a layout row
				// from barkoddetaydatatable.
				if (CYREVAN.lib.LTMFieldN(stoktanimdataset.Tables[0].Rows[i],"DETAYBARKOD1ID")>0)
				{
					DataRow bdrow=barkodtanimidgetir(CYREVAN.lib.LTMFieldN(stoktanimdataset.Tables[0].Rows[i],"DETAYBARKOD1ID"));
					// The layout gives the 1-based start and width of the product code slice
					// (URUNX, URUNW) and of the optional package count slice (AMBALAJX, AMBALAJW).
					int  DB1baslangic=CYREVAN.lib.LTMFieldN(bdrow,"URUNX");
					int DB1urunw=CYREVAN.lib.LTMFieldN(bdrow,"URUNW");
					bool DB1ambalajvar=CYREVAN.lib.LTMFieldB(bdrow,"AMBALAJ");
					int DB1ambalajbaslangic=CYREVAN.lib.LTMFieldN(bdrow,"AMBALAJX");
					int DB1ambalajw=CYREVAN.lib.LTMFieldN(bdrow,"AMBALAJW");
					bool DB1mikarvar=CYREVAN.lib.LTMFieldB(bdrow,"MIKTAR");
					double DB1miktarsbt=CYREVAN.lib.LTMFieldF(bdrow,"MIKTARSABIT");

					string okunan;
					try
					{
						okunan=barkod.Substring(DB1baslangic-1,DB1urunw);
					}
					catch {
									okunan="";
					};
					if (okunan!="")
						if (	(((stoktanimdataset.Tables[0].Rows[i]["DETAYBARKOD1"]).ToString())==okunan)	||
							(((stoktanimdataset.Tables[0].Rows[i]["BARKOD1"]).ToString())==okunan))
					{
						// miktar takes the layout's fixed MIKTARSABIT value; the package count is
						// read from the barcode only when the layout's AMBALAJ flag is set, and
						// falls back to 0 if that slice does not parse.
						miktar=DB1miktarsbt;
						if (DB1ambalajvar)
						{
							string miktarokunan;
							try
							{
								miktarokunan=barkod.Substring(DB1ambalajbaslangic-1,DB1ambalajw);
								ambalajmiktar=Convert.ToDouble(miktarokunan);
							}
							catch {
								ambalajmiktar=0;
							}
						}

						
						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=3;
						break;
					}
				}

				// The second detail layout is tried on the same row after the first, comparing
				// DETAYBARKOD2 or BARKOD2 and reporting bulunan 4.
				if (CYREVAN.lib.LTMFieldN(stoktanimdataset.Tables[0].Rows[i],"DETAYBARKOD2ID")>0)
				{
					DataRow bdrow=barkodtanimidgetir(CYREVAN.lib.LTMFieldN(stoktanimdataset.Tables[0].Rows[i],"DETAYBARKOD2ID"));
					int  DB1baslangic=CYREVAN.lib.LTMFieldN(bdrow,"URUNX");
					int DB1urunw=CYREVAN.lib.LTMFieldN(bdrow,"URUNW");
					bool DB1ambalajvar=CYREVAN.lib.LTMFieldB(bdrow,"AMBALAJ");
					int DB1ambalajbaslangic=CYREVAN.lib.LTMFieldN(bdrow,"AMBALAJX");
					int DB1ambalajw=CYREVAN.lib.LTMFieldN(bdrow,"AMBALAJW");
					bool DB1mikarvar=CYREVAN.lib.LTMFieldB(bdrow,"MIKTAR");
					double DB1miktarsbt=CYREVAN.lib.LTMFieldF(bdrow,"MIKTARSABIT");

					string okunan;
					try
					{
						okunan=barkod.Substring(DB1baslangic-1,DB1urunw);
					}
					catch {
									okunan="";
					};
					if (okunan!="")
						if (	(((stoktanimdataset.Tables[0].Rows[i]["DETAYBARKOD2"]).ToString())==okunan)	||
							(((stoktanimdataset.Tables[0].Rows[i]["BARKOD2"]).ToString())==okunan))
					{
						miktar=DB1miktarsbt;
						if (DB1ambalajvar)
						{
							string miktarokunan;
							try
							{
								miktarokunan=barkod.Substring(DB1ambalajbaslangic-1,DB1ambalajw);
								ambalajmiktar=Convert.ToDouble(miktarokunan);
							}
							catch {
								ambalajmiktar=0;
							}
						}

						
						result=stoktanimdataset.Tables[0].Rows[i];
						bulunan=4;
						break;
					}
				}

			}


			// Null here means neither pass matched and bulunan is still 0.
			return result;

		}
		/// <summary>
		/// Linear search of barkoddetaydatatable for the first row whose ID equals id; null when
		/// none does.
		/// </summary>
		private DataRow barkodtanimidgetir(int id)
		{
			DataRow result=null;
			for (int i = 0; i < barkoddetaydatatable.Rows.Count; i++)
			{
				if (CYREVAN.lib.LTMFieldN(barkoddetaydatatable.Rows[i],"ID")==id)
				{
					result=barkoddetaydatatable.Rows[i];
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Loads every barkodtanim row into barkoddetaydatatable, the table barkodtanimidgetir
		/// searches.
		/// </summary>
		public void barkoddetaydatasetdoldur()
		{
			
			barkoddetaydatatable=CYREVAN.lib.LTM_sqlsorgugetir("SELECT * from barkodtanim");
		}
		/// <summary>
		/// Returns the unit price for a stock id, or -1 when none is found. A row in
		/// ozelfiyatdataset wins, recording its price with the three discount fields at -1.
		/// Otherwise, when fiyatlisteid is 0 the search stops; else the first matching fiyatdataset
		/// row supplies the price and ISKONTO1 to ISKONTO3, all copied into the fiyatliste_alinan
		/// fields. Callers tell a missing price from a zero price only by the -1.
		/// </summary>
		public double fiyat_getir(int stokid)
		{
			bool bulundu=false;
			double result=0;
			// All four recorded fields start at -1, so every exit without a match leaves them at
			// -1.
			fiyatliste_alinanfiyat=-1;
			fiyatliste_alinaniskonto1=-1;
			fiyatliste_alinaniskonto2=-1;
			fiyatliste_alinaniskonto3=-1;
			for (int i = 0; i < ozelfiyatdataset.Tables[0].Rows.Count; i++)
			{
				if (Convert.ToInt32(ozelfiyatdataset.Tables[0].Rows[i]["STOKID"])==stokid) 
				{
					bulundu=true;
					result=Convert.ToDouble(ozelfiyatdataset.Tables[0].Rows[i]["FIYAT"]);
					break;
				}
			}
			if (bulundu)
			{
				fiyatliste_alinanfiyat=result;
				fiyatliste_alinaniskonto1=-1;
				fiyatliste_alinaniskonto2=-1;
				fiyatliste_alinaniskonto3=-1;
				return result;
			}
			if (fiyatlisteid==0) 
			{
				fiyatliste_alinanfiyat=-1;
				fiyatliste_alinaniskonto1=-1;
				fiyatliste_alinaniskonto2=-1;
				fiyatliste_alinaniskonto3=-1;
				return -1;
			}

			bulundu=false;
			result=0;
			for (int i = 0; i < fiyatdataset.Tables[0].Rows.Count; i++)
			{
				if (Convert.ToInt32(fiyatdataset.Tables[0].Rows[i]["STOKID"])==stokid) 
				{
					bulundu=true;
					result=Convert.ToDouble(fiyatdataset.Tables[0].Rows[i]["FIYAT"]);
					fiyatliste_alinanfiyat=Convert.ToDouble(fiyatdataset.Tables[0].Rows[i]["FIYAT"]);
					fiyatliste_alinaniskonto1=Convert.ToDouble(fiyatdataset.Tables[0].Rows[i]["ISKONTO1"]);
					fiyatliste_alinaniskonto2=Convert.ToDouble(fiyatdataset.Tables[0].Rows[i]["ISKONTO2"]);
					fiyatliste_alinaniskonto3=Convert.ToDouble(fiyatdataset.Tables[0].Rows[i]["ISKONTO3"]);
					break;
				}
			}

			if (bulundu) return result;
			else return -1;
		}
		/// <summary>
		/// Reads the three stock discounts for stokid, keeping each one only when its ki flag is
		/// set and zeroing it otherwise; LTMFieldF reads row 0 of the query result.
		/// </summary>
		public void iskonto_getir(int stokid)
		{
			DataTable oku=CYREVAN.lib.LTM_sqlsorgugetir("SELECT ISKONTO1,ISKONTO2,ISKONTO3 from stoktanim where ID="+stokid.ToString());
			if (ki1var) alinankalemiskonto1=CYREVAN.lib.LTMFieldF(oku,0,"ISKONTO1");else alinankalemiskonto1=0;
			if (ki2var) alinankalemiskonto2=CYREVAN.lib.LTMFieldF(oku,0,"ISKONTO2");else alinankalemiskonto2=0;
			if (ki3var) alinankalemiskonto3=CYREVAN.lib.LTMFieldF(oku,0,"ISKONTO3");else alinankalemiskonto3=0;
		}
		/// <summary>
		/// Same flag rule as iskonto_getir, applied to discounts passed in by the caller instead of
		/// read from the database.
		/// </summary>
		public void iskonto_getir2(double iskonto1,double iskonto2,double iskonto3)
		{
			if (ki1var) alinankalemiskonto1=iskonto1;else alinankalemiskonto1=0;
			if (ki2var) alinankalemiskonto2=iskonto2;else alinankalemiskonto2=0;
			if (ki3var) alinankalemiskonto3=iskonto3;else alinankalemiskonto3=0;
		}
		/// <summary>
		/// Replaces yuklemeirsaliyeno.led with the given number as its only line; an empty number
		/// leaves the file untouched, and a write failure only shows a message.
		/// </summary>
		public void yuklemeirsaliyenoyaz(string fno)
		{
			try
			{
				if (fno!="")
				{
					StreamWriter sw = File.CreateText("yuklemeirsaliyeno.led");
					sw.WriteLine(fno);
					sw.Close();
				}
			}
			catch{
				MessageBox.Show("İrsaliye No Yazma Hatası");
			}
		}
		/// <summary>
		/// Writes the successor of no to Tahsilatno.led, so the next sontahsilatnogetir call
		/// returns it. Example: T0099 becomes T0100.
		/// </summary>
		public void tahsilatnoarttiryaz(string no)
		{
			StreamWriter sw = File.CreateText("Tahsilatno.led");
			string x=evraknumarasiarttir(no);
			sw.WriteLine(x.ToString());
			sw.Close();
		}
		/// <summary>
		/// Same as tahsilatnoarttiryaz for the invoice number file Faturano.led.
		/// </summary>
		public void faturanoarttiryaz(string no)
		{
			StreamWriter sw = File.CreateText("Faturano.led");
			string x=evraknumarasiarttir(no);
			sw.WriteLine(x.ToString());
			sw.Close();
		}
		/// <summary>
		/// Same as tahsilatnoarttiryaz for the retail invoice number file PFaturaNo.led.
		/// </summary>
		public void perakendefaturanoarttiryaz(string no)
		{
			StreamWriter sw = File.CreateText("PFaturaNo.led");
			string x=evraknumarasiarttir(no);
			sw.WriteLine(x.ToString());
			sw.Close();
		}
		/// <summary>
		/// Same as tahsilatnoarttiryaz for the waybill number file irsaliyeno.led.
		/// </summary>
		public void irsaliyenoarttiryaz(string no)
		{
			StreamWriter sw = File.CreateText("irsaliyeno.led");
			string x=evraknumarasiarttir(no);
			sw.WriteLine(x.ToString());
			sw.Close();
		}
		/// <summary>
		/// Returns the first line of yuklemeirsaliyeno.led, or an empty string when the file is
		/// missing or cannot be read.
		/// </summary>
		public string yuklemeirsaliyenogetir()
		{
			try
			{
				if (!File.Exists("yuklemeirsaliyeno.led")) return "";
				string aa;
				StreamReader sr = File.OpenText("yuklemeirsaliyeno.led");
				aa=sr.ReadLine();
				sr.Close();
				return aa;
			}
			catch{return "";}


		}
		/// <summary>
		/// Reads one line from LEDGPSMobilOutput.led, split on '|' with param positions 1 and 2 as
		/// integer x and y and position 3 as a date and time. On success the values go to this
		/// form's okunangps fields and the static global copies. Returns false when the file is
		/// missing, the line is empty, every read attempt fails or a field does not parse; the
		/// stored position is then left unchanged.
		/// </summary>
		public bool dosyadangpsoku()
		{
			int no=20;
			bool okunanok=false;
			string okunan="";
			if (!File.Exists("LEDGPSMobilOutput.led")) return false;
			// The open is retried up to 20 times with no delay between attempts; the first
			// successful read ends the loop.
			while (no>0)
			{
				try
				{
					StreamReader sr = File.OpenText("LEDGPSMobilOutput.led");
					okunan=sr.ReadLine();
					sr.Close();
					okunanok=true;
					break;
				}
				catch
				{
					okunanok=false;
				}
				no--;
			}
			if (!okunanok) return false;
			
			if (okunan=="") return false;

			int x=0;
			int y=0;
			DateTime z=DateTime.Now	;
			if (okunanok)
			{
				try
				{
					x=Convert.ToInt32(param(okunan,1,"|"));
					y=Convert.ToInt32(param(okunan,2,"|"));
					z=DateTime.Parse(param(okunan,3,"|"));
				}
				catch
				{
					okunanok=false;
				}
			}
			if (!okunanok) return false;
			
			if (okunanok)
			{
				this.okunangpsx=x;
				this.okunangpsy=y;
				this.okunangpszaman=z;
				
				//static dekileri doldursun diye
				Mainfrm.globalokunangpsx=this.okunangpsx;
				Mainfrm.globalokunangpsy=this.okunangpsy;
				Mainfrm.globalokunangpszaman=this.okunangpszaman;
			}

			return true;
		}

		/// <summary>
		/// Returns the first line of irsaliyeno.led, or an empty string when the file is missing or
		/// cannot be read.
		/// </summary>
		public string irsaliyenogetir()
		{
			try
			{
				if (!File.Exists("irsaliyeno.led")) return "";
				string aa;
				StreamReader sr = File.OpenText("irsaliyeno.led");
				aa=sr.ReadLine();
				sr.Close();
				return aa;
			}
			catch{return "";}


		}
		/// <summary>
		/// Returns the last retail invoice number from PFaturaNo.led, creating the file holding 1
		/// when it is missing and rewriting it with 1 when the read throws. Other I/O errors are
		/// swallowed, and an empty result becomes 1.
		/// </summary>
		public string sonperakendefaturanogetir()
		{
			string result="";
			StreamWriter sw;
				try
				{
				if (!File.Exists("PFaturaNo.led"))
				{
					sw = File.CreateText("PFaturaNo.led");
					sw.WriteLine("1");
					sw.Close();
					result="1";
				}
				else
				{
					bool hata=false;
					StreamReader sr = File.OpenText("PFaturaNo.led");
					try
					{
						result=sr.ReadLine();
					}
					catch
					{
						hata=true;
						result="1";
					}
					sr.Close();
					if (hata)
					{
						sw = File.CreateText("PFaturaNo.led");
						sw.WriteLine("1");
						sw.Close();
						result="1";
					}
				}
			}
			catch {}
			if (result=="") result="1";
			return result;
		}
		/// <summary>
		/// Same file handling as sonperakendefaturanogetir, for Faturano.led.
		/// </summary>
		public string sonfaturanogetir()
		{
			string result="";
			StreamWriter sw;
			try
			{
				if (!File.Exists("Faturano.led"))
				{
					sw = File.CreateText("Faturano.led");
					sw.WriteLine("1");
					sw.Close();
					result="1";
				}
				else
				{
					bool hata=false;
					StreamReader sr = File.OpenText("Faturano.led");
					try
					{
						result=sr.ReadLine();
					}
					catch
					{
						hata=true;
						result="1";
					}
					sr.Close();
					if (hata)
					{
						sw = File.CreateText("Faturano.led");
						sw.WriteLine("1");
						sw.Close();
						result="1";
					}
				}
			}
			catch {}
			if (result=="") result="1";
			// For PROGRAMKOD LZT a 16-character number is read as a 3-character prefix, a 4-digit
			// year and a 9-digit counter. When that year is older than the current one the counter
			// restarts: prefix ABC and counter 000000123 give ABC, the current year and 000000001.
			// Only the returned value changes, not the file.
			if (PROGRAMKOD=="LZT")
			{
				if (result.Length==16)
				{
					int senesi=Convert.ToInt32(result.Substring(3,4));
					if (DateTime.Today.Year>senesi)
					{
						return result.Substring(0,3)+DateTime.Today.Year.ToString()+"000000001";
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the first line of Tahsilatno.led; when the file is missing or reading throws,
		/// the file is recreated holding 1 and 1 is returned.
		/// </summary>
		public string sontahsilatnogetir()
		{
			try
			{
				if (!File.Exists("Tahsilatno.led")) 
				{
					StreamWriter sw = File.CreateText("Tahsilatno.led");

					sw.WriteLine("1");
					sw.Close();
					return "1";
				}
				string aa;
				StreamReader sr = File.OpenText("Tahsilatno.led");
				aa=sr.ReadLine();
				sr.Close();
				return aa;
			}
			catch
			{
				StreamWriter sw = File.CreateText("Tahsilatno.led");

				sw.WriteLine("1");
				sw.Close();
				return "1";
			}
		}
			
		/// <summary>
		/// Lowers the overdue debt by miktar, in memory and in chtanim for Mainfrm.m.chid, and does
		/// nothing while Mainfrm.VADELIMITASIMI is 0. Example: overdue 150 and miktar 40 store 110.
		/// </summary>
		public void carininvadesigecmisalacaginaekle(double miktar)
		{
			if (Mainfrm.VADELIMITASIMI==0)return;
			double sonuc=vadesigecmisborc-miktar;
			vadesigecmisborc=sonuc;
			string s="UPDATE chtanim SET VADESIGECMISBORC="+
				ConvertToDoubleString(sonuc,2)+
				" WHERE ID="+Mainfrm .m.chid.ToString();
			CYREVAN.lib.LTM_sqlsorgucalistir(s);
			vadesigecmisborc=sonuc;
		}

		/// <summary>
		/// Subtracts miktar from the current customer's balance in Mainfrm.m. The balance is held
		/// as a non-negative amount plus a flag, A for a negative signed value, B for positive,
		/// empty for zero. It is made signed, reduced, rounded to 2 places, split back, written to
		/// chtanim and shown by BorcAlacakGoster. Example: 100 flagged B with miktar 150 gives -50,
		/// stored as 50 flagged A.
		/// </summary>
		public void carininalacaginaekle(double miktar)
		{
			double sonuc;
			if (Mainfrm.m.borcalacak=="A")
				sonuc=Mainfrm.m.bakiye*(-1);
			else
				sonuc=Mainfrm.m.bakiye;
			sonuc=bizimround(sonuc-miktar,2);
			if (sonuc<0) 
			{
				Mainfrm.m.bakiye=sonuc*(-1);
				Mainfrm.m.borcalacak="A";
			}
			if (sonuc==0)
			{
				Mainfrm.m.bakiye=0;
				Mainfrm.m.borcalacak="";
			}
			if (sonuc>0) 
			{
				Mainfrm.m.bakiye=sonuc;
				Mainfrm.m.borcalacak="B";
			}
			string bl=Mainfrm.m.borcalacak;
			sonuc=Mainfrm.m.bakiye;
			
			string s="UPDATE chtanim SET BAKIYE="+
				ConvertToDoubleString(sonuc,2)+
				",BORCALACAK='"+
				bl+
				"' WHERE ID="+Mainfrm .m.chid;
			CYREVAN.lib.LTM_sqlsorgucalistir(s);
			BorcAlacakGoster();
		}
		/// <summary>
		/// Increments the number inside a document number. Every digit, wherever it sits, joins one
		/// number, and every other character is collected in order into a prefix placed in front;
		/// so A1B2 yields AB13. The digit count is kept by zero padding and grows on carry: 0099
		/// gives 0100, 999 gives 1000. With no digits counting starts at 0, so X gives X1.
		/// </summary>
		public string evraknumarasiarttir(string evrakno)
		{
			int a;
			string sonharfler="";
			string rakamlarbas="",rakam="";
			int rakamuz=0;
			for (a=0;a<evrakno.Length;a++)
			{
				string karakter=evrakno.Substring(a,1);
				if ((karakter=="0")||
					(karakter=="1")||
					(karakter=="2")||
					(karakter=="3")||
					(karakter=="4")||
					(karakter=="5")||
					(karakter=="6")||
					(karakter=="7")||
					(karakter=="8")||
					(karakter=="9")
					)
					rakamlarbas+=karakter;
				else
					sonharfler+=karakter;
			}
			if (rakamlarbas=="") rakamlarbas="0";
			rakamuz=rakamlarbas.Length;
			rakam=Convert.ToString(Convert.ToInt64(rakamlarbas)+1);
			int rakamuz2=rakam.Length;
			if (rakamuz>rakamuz2)
			{
				string sifirlar="00000000000000000000000000000000000000";
				rakam=sifirlar.Substring(0,rakamuz-rakamuz2)+rakam;
			}
			return sonharfler+rakam;
		}

		/// <summary>
		/// The addition happens inside the UPDATE, so the database adds miktar to its stored
		/// CEKBAKIYE; cekbakiye then mirrors the same addition in memory.
		/// </summary>
		public void caricekbakiyesineekle(double miktar)
		{
			string s="UPDATE chtanim SET CEKBAKIYE=CEKBAKIYE+"+
				ConvertToDoubleString(miktar,2)+
				" WHERE ID="+Mainfrm .m.chid.ToString();
			CYREVAN.lib.LTM_sqlsorgucalistir(s);
			cekbakiye=cekbakiye+miktar;
		}
		/// <summary>
		/// Same as caricekbakiyesineekle, for SENETBAKIYE and senetbakiye.
		/// </summary>
		public void carisenetbakiyesineekle(double miktar)
		{
			string s="UPDATE chtanim SET SENETBAKIYE=SENETBAKIYE+"+
				ConvertToDoubleString(miktar,2)+
				" WHERE ID="+Mainfrm .m.chid.ToString();
			CYREVAN.lib.LTM_sqlsorgucalistir(s);
			senetbakiye=senetbakiye+miktar;
		}

		/// <summary>
		/// Applies the carininalacaginaekle rule to customer cid. When cid is the current customer,
		/// Mainfrm.m is updated and the display refreshed; otherwise the balance and flag are read
		/// from chtanim, adjusted the same way and written back, with nothing shown.
		/// </summary>
		public void carininalacaginaekle_carili(double miktar,int cid)
		{
			double sonuc;
			if (Mainfrm.m.chid==cid)
			{
				if (Mainfrm.m.borcalacak=="A")
					sonuc=Mainfrm.m.bakiye*(-1);
				else
					sonuc=Mainfrm.m.bakiye;

				sonuc=bizimround(sonuc-miktar,2);

				if (sonuc<0) 
				{
					Mainfrm.m.bakiye=sonuc*(-1);
					Mainfrm.m.borcalacak="A";
				}
				if (sonuc==0)
				{
					Mainfrm.m.bakiye=0;
					Mainfrm.m.borcalacak="";
				}
				if (sonuc>0) 
				{
					Mainfrm.m.bakiye=sonuc;
					Mainfrm.m.borcalacak="B";
				}
				string bl=Mainfrm.m.borcalacak;
				sonuc=Mainfrm.m.bakiye;
				string s="UPDATE chtanim SET BAKIYE="+
					ConvertToDoubleString(sonuc,2)+
					",BORCALACAK='"+
					bl+
					"' WHERE ID="+Mainfrm .m.chid;
				CYREVAN.lib.LTM_sqlsorgucalistir(s);
				BorcAlacakGoster();
			}
			else
			{
				// Rows[0] is read directly, so cid must exist in chtanim.
				System.Data.DataTable s=CYREVAN.lib.LTM_sqlsorgugetir("select ID,BAKIYE,BORCALACAK from chtanim where ID="+cid.ToString()); 
				if (s.Rows[0]["BORCALACAK"].ToString()=="A")
					sonuc=Convert.ToDouble(s.Rows[0]["BAKIYE"])*(-1);
				else
					sonuc=Convert.ToDouble(s.Rows[0]["BAKIYE"]);
                
				sonuc=bizimround(sonuc-miktar,2);


				double bakiye2=0;
				string borcalacak2="A";
				if (sonuc<0) 
				{
					bakiye2=sonuc*(-1);
					borcalacak2="A";
				}
				if (sonuc==0)
				{
					bakiye2=0;
					borcalacak2="";
				}
				if (sonuc>0) 
				{
					bakiye2=sonuc;
					borcalacak2="B";
				}
				string bl=borcalacak2;
				sonuc=bakiye2;
				string sql="UPDATE chtanim SET BAKIYE="+
					ConvertToDoubleString(sonuc,2)+
					",BORCALACAK='"+
					bl+
					"' WHERE ID="+cid.ToString();
				CYREVAN.lib.LTM_sqlsorgucalistir(sql);

			
			}

	
		}

		
		/// <summary>
		/// Handler for button1, the customer change button.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			musteridegistirbutonclick();
		}
		/// <summary>
		/// Lets the user pick a customer and enforces the GPS rules before loading it. The action
		/// panels are hidden and button1 disabled while this runs, and each early return re-enables
		/// button1. A null pick skips the checks and the loading, but the wait screen step for
		/// ZIYARETAYAR 0 still runs.
		/// </summary>
		public void musteridegistirbutonclick()
		{
			Cursor.Current=Cursors.WaitCursor;
			Cursor.Show();

			stokbutonpanel.Visible=false;
			faturabutonpanel.Visible=false;
			siparisbutonpanel.Visible=false;
			tahsilatbutonpanel.Visible=false;
			button1.Enabled=false;
			
			DataRow dr=	main_chsecfrm.chsec();
			if (dr!=null)
			{
				// With GPSETIKETLEMECH 3, a customer whose GPSENLEM or GPSBOYLAM is zero or
				// unreadable must be GPS tagged first; declining the prompt cancels the change.
				if (GPSETIKETLEMECH==3)
				{
					int enlem=0,boylam=0;
					try 
					{
						enlem=Convert.ToInt32(dr["GPSENLEM"]);
						boylam=Convert.ToInt32(dr["GPSBOYLAM"]);
					} 
					catch 
					{
						enlem=0;
						boylam=0;
					};
					if ((enlem==0)||(boylam==0))
					{
						Cursor.Current=Cursors.Default;
						Cursor.Hide();
						if (FENLATIA.lib.LTM_onay("Müşteri ile çalışmaya başlamak için GPS etiketlemek zorundasınız. Şimdi etiketlensin mi?"))
						{
							// gps_etiketle works on chid and chunvan, so these are switched to the
							// picked customer and restored afterwards. gpssonuc -1 aborts the
							// selection, and gpssonuc 1 copies the new position into the row.
							int eskichid=chid;
							string eskichunvan=chunvan;
							chid=Convert.ToInt32(dr["ID"]);
							chunvan=dr["CHUNVAN"].ToString();
							int gpssonuc=gps_etiketle();
							chid=eskichid;
							chunvan=eskichunvan;
							if (gpssonuc==-1)
							{
								button1.Enabled=true;
								return;
							}
							if (gpssonuc==1)
							{
								dr["GPSBOYLAM"]=okunangpsx;
								dr["GPSENLEM"]=okunangpsy;
							}	
						}
						else
						{
							button1.Enabled=true;
							return;
						}
						Cursor.Current=Cursors.WaitCursor;
						Cursor.Show();

					}

				}
			}
			if (dr!=null)
			{
				// GPSZIYARETAYAR sets the response when carigpsonaylimi_acmadan rejects the
				// position: 1 asks whether to continue, 2 refuses, 3 demands permission 8.
				if (GPSZIYARETAYAR>0)
				{
					if (!carigpsonaylimi_acmadan(dr))
					{
						Cursor.Current=Cursors.Default;
						Cursor.Hide();
						if (GPSZIYARETAYAR==1)
						{
							if (!FENLATIA.lib.LTM_onay(lang.LANG("GPS Konumunuz Ziyaret İçin Uygun Değil. Devam Edilsin mi?")))
							{
								button1.Enabled=true;
								return;
							}
							Cursor.Current=Cursors.WaitCursor;
							Cursor.Show();


						}
						if (GPSZIYARETAYAR==2)
						{
							FENLATIA.lib.LTM_mesaj(lang.LANG("GPS Konumunuz Ziyaret İçin Uygun Değil"));
							button1.Enabled=true;
							return;

						}
						if (GPSZIYARETAYAR==3)
						{
							// yetkikontrol runs with chid and chunvan switched to the picked
							// customer, and both are restored whether the check passes or not.
							int trchid=chid;
							string trchunvan=chunvan;
							chid=Convert.ToInt32(dr["ID"]);
							chunvan=((dr["CHUNVAN"]).ToString());

							if (!yetkikontrol(8))
							{
								chid=trchid;
								chunvan=trchunvan;
								button1.Enabled=true;
								return;
							}
							chid=trchid;
							chunvan=trchunvan;
							Cursor.Current=Cursors.WaitCursor;
							Cursor.Show();

						}


					}
				}
			}
			
			if (dr!=null)
			{
				// The picked customer is loaded only after every check above has passed.
				caribilgilerinidoldur(dr);
			}
			if (ZIYARETAYAR==0)
			{
				beklemeekranayar(0);
			}
			Cursor.Current=Cursors.Default;
			Cursor.Hide();



		
			
			button1.Enabled=true;
		}
	}

}
