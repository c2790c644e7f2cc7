/*
 * Static entry points that pass map requests to haritafrm's blocking dialog and hold the
 * background image that the dialog shows behind its map.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORRAFEN
{
    public class MapLibrary
    {
        /// <summary>
        /// The dialog reads this when its form loads, so LTM_ayar_arkafon must run before a
        /// LTM_haritagoster call for the image to appear.
        /// </summary>
        public static Image background = null;
        public static string LTM_ver_surum()
        {
            return "1.01";
        }
        //HARİTA GÖSTERIMI ICIN FONKSİYONLAR 
        public static int LTM_haritagoster(string konumx,string konumy, string metin)
        {
            // Returns the dialog's status: 0 after the user closes it, -1 if geocoding fails, -2
            // if the map link can't be built.
            return haritafrm.Harita_Getir(konumx, konumy, metin);
        }
        public static int LTM_haritagoster(string adres, string metin)
        {
            return haritafrm.Harita_Getir(adres, metin);
        }


        public static void LTM_ayar_arkafon(Image fonimage)
        {
            background = fonimage;
        }

        public static int LTM_haritagoster(string konumx, string konumy,string hedefkonumx, string hedefkonumy, string metin)
        {
            return haritafrm.Harita_Getir(konumx, konumy, hedefkonumx,hedefkonumy, metin);
        }

        public static int LTM_haritagoster(string konumx,string konumy, string adres, string metin)
        {
            return haritafrm.Harita_Getir(konumx, konumy,adres, metin);
        }


    }
}
