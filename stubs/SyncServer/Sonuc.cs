// Part of the stand-in for the head-office sync web service (LEDMobilWS Service1): the answer every
// operation gives, written as the proxies' tTABLERESULT reads it.
using System.Data;
using System.Xml.Serialization;

namespace SyncServer
{
    [XmlType(Namespace = "http://tempuri.org/")]
    public class Sonuc
    {
        public DataTable DT;
        public bool ERROR;
        public string ERRORMSG;
        public string FILENAME;
        [XmlElement(DataType = "base64Binary")]
        public byte[] FILE;

        public static Sonuc Hata(string mesaj)
        {
            Sonuc s = new Sonuc();
            s.ERROR = true;
            s.ERRORMSG = mesaj;
            return s;
        }

        // The answer of an upload: one row, SONUC = the id the head office gave the record.
        public static Sonuc Kayit(int id)
        {
            DataTable dt = new DataTable("SONUC");
            dt.Columns.Add("SONUC", typeof(int));
            dt.Rows.Add(id);
            Sonuc s = new Sonuc();
            s.DT = dt;
            return s;
        }
    }
}
