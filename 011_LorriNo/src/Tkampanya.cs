/*
 * Holds one record as a mutable value type: three integers and two lists of tkosul and tsonuc
 * items, each behind a plain get/set property with no checks.
 */
using System.Collections.Generic;

namespace LorriNo
{
    /// <summary>
    /// Being a struct, assigning it copies the integers, but both copies share the same two lists;
    /// a default instance has zeros and null lists.
    /// </summary>
    internal struct tkampanya
    {
        int id;
        int grupno;
        int hakedilis;
        List<tkosul> kosullar;
        List<tsonuc> sonuclar;
        public int ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public int GRUPNO
        {
            get
            {
                return grupno;
            }

            set
            {
                grupno = value;
            }
        }

        public int HAKEDILIS
        {
            get
            {
                return hakedilis;
            }

            set
            {
                hakedilis = value;
            }
        }

        /// <summary>
        /// The setter stores the given reference as is, so a null or shared list is accepted.
        /// </summary>
        public List<tkosul> KOSULLAR
        {
            get
            {
                return kosullar;
            }

            set
            {
                kosullar = value;
            }
        }

        public List<tsonuc> SONUCLAR
        {
            get
            {
                return sonuclar;
            }

            set
            {
                sonuclar = value;
            }
        }
    }
}
