/*
 * Three value types hold data and have no behaviour: tkalem holds an id, a name and a double
 * quantity; tkosul pairs MASTERMIKTAR with a list of tkalem; tsonuc adds an int DEFAKULLANILMIS to
 * those two members.
 */
using System.Collections.Generic;

namespace LorriNo
{
    /// <summary>
    /// Because this is a struct, reading an element through a List&lt;tkalem&gt; indexer returns a
    /// copy, so a changed MIKTAR must be written back into the list.
    /// </summary>
    struct tkalem
    {
        int stokid;
        public int STOKID
        {
            get { return stokid; }
            set { stokid = value; }
        }
        string stokisim;
        public string STOKISIM
        {
            get { return stokisim; }
            set { stokisim = value; }
        }
        double miktar;
        public double MIKTAR
        {
            get { return miktar; }
            set { miktar = value; }
        }
    }

    struct tkosul
    {
        double mastermiktar;
        public double MASTERMIKTAR
        {
            get { return mastermiktar; }
            set { mastermiktar = value; }
        }
        /// <summary>
        /// This is null in a default tkosul until KALEMLER is set; copying the struct copies only
        /// the reference, so both copies share one list.
        /// </summary>
        List<tkalem> kalemler;
        public List<tkalem> KALEMLER
        {
            get { return kalemler; }
            set { kalemler = value; }
        }
    }

    struct tsonuc
    {
        double mastermiktar;
        public double MASTERMIKTAR
        {
            get { return mastermiktar; }
            set { mastermiktar = value; }
        }
        List<tkalem> kalemler;
        public List<tkalem> KALEMLER
        {
            get { return kalemler; }
            set { kalemler = value; }
        }
        /// <summary>
        /// This starts at zero in a default tsonuc.
        /// </summary>
        int defakullanilmis;
        public int DEFAKULLANILMIS
        {
            get { return defakullanilmis; }
            set { defakullanilmis = value; }
        }
    }
}
