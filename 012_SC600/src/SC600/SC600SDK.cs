/*
 * Three device wrappers, each constructing its own SDKAPI instance and forwarding its members to
 * it. LCD and KPD turn an int backlight property into paired get and set SDK calls, with no
 * caching. BARCODE forwards opening, closing, scanning and aborting to its SDK instance, and
 * exposes the scan result through a separate message-window object whose byte buffer and length it
 * only reads.
 */
using System;

namespace SC600
{
    /// <summary>
    ///     LCDngy
    /// </summary>
    public class LCD : IDisposable
    {
        SDKAPI m_SC600API;
        public LCD()
        {
            m_SC600API = new SDKAPI();
        }

        /// <summary>
        /// Dispose and the finalizer are empty, so nothing here releases the SDK instance.
        /// </summary>
        public void Dispose()
        {
        }
        ~LCD()
        {
        }

        /// <summary>
        ///     LCDؿӳѹ
        /// </summary>
        public int LCD_BKLIGHT
        {
            get
            {
                return m_SC600API.getLCDBacklight();
            }
            // The value is passed on without any range check here.
            set
            {
                m_SC600API.setLCDBacklight(value);
            }
        }
    }

    /// <summary>
    ///     KPDngy
    /// </summary>
    public class KPD : IDisposable
    {
        SC600API m_SC600API;

        public KPD()
        {
            m_SC600API = new SDKAPI();
        }
        public void Dispose()
        {
        }
        ~KPD()
        {
        }

        /// <summary>
        ///     KPD̰ӳѹ
        /// </summary>
        public int KBD_BKLIGHT
        {
            get
            {
                return m_SC600API.getKPDBacklight();
            }
            set
            {
                m_SC600API.setKPDBacklight(value);
            }
        }
    }

    /// <summary>
    ///     BARCODEngy
    /// </summary>
    public class BARCODE : IDisposable
    {
        SDKAPI bc_SC600API;
        /// <summary>
        /// Holds the latest scan result; this class only reads its bcData and length fields and
        /// never writes them.
        /// </summary>
        BarcodeMessageWindow barcodeMsg;
        public BARCODE()
        {
            bc_SC600API = new SDKAPI();
            barcodeMsg = new BarcodeMessageWindow();
        }

        public void Dispose()
        {
            // Unlike LCD and KPD, disposal closes the barcode setting, and does so whether or not
            // Open was called or succeeded.
            Close();
        }
        ~BARCODE()
        {
        }

        /// <summary>
        ///     ɨʧ@@ȡBARCODE
        /// </summary>
        public bool Open()
        {
            return bc_SC600API.sdkBarcodeSettingOpen();
        }

        /// <summary>
        ///     ɨʧ@ر@<BARCODE
        /// </summary>
        public void Close()
        {
            bc_SC600API.sdkBarcodeSettingClose();
        }

        /// <summary>
        ///     ɨ1@ά@
        /// </summary>
        public bool Scan1D()
        {
            bool result = bc_SC600API.sdkScan1DBarcode();
            // Blocks the caller for one second after the SDK call, then returns its result; Scan2D
            // adds no such wait.
            System.Threading.Thread.Sleep(1000);
            return result;
        }

        /// <summary>
        ///     ɨ2@ά@
        /// </summary>
        public bool Scan2D()
        {
            return bc_SC600API.sdkScan2DBarcode();
        }

        /// <summary>
        ///     ֹɨ
        /// </summary>
        public bool AbortScan()
        {
            return bc_SC600API.sdkAbortScanBarcode();
        }

        /// <summary>
        ///     BARCODE
        /// </summary>
        public string BarcodeData
        {
            get
            {
                // This decodes as many bytes of bcData as ASCII as BarcodeLength reports.
                // A length beyond the buffer makes GetString throw.
                string str = System.Text.Encoding.ASCII.GetString(barcodeMsg.bcData, 0, barcodeMsg.length);
                return str;
            }
        }

        /// <summary>
        ///     BARCODEL
        /// </summary>
        public int BarcodeLength
        {
            get
            {
                // The raw length field, the same count BarcodeData decodes, so a length of 0 makes
                // BarcodeData an empty string.
                return barcodeMsg.length;
            }
        }


    }
}
