/*
 * Exposes two read-only properties that return fixed text constants; the constructor, Dispose and
 * the finalizer are empty, so instances hold no state.
 */
namespace SC600
{
    public class SC600 : System.IDisposable
    {
        public SC600()
        {

        }

        public void Dispose()
        {
        }

        ~SC600()
        {
        }

        /// <summary>
        ///     @汾
        /// </summary>
        public string SDKVersion
        {
            get
            {
                return "VER 1.0.4";
            }
        }
        /// <summary>
        /// Returns a literal, without querying any device.
        /// </summary>
        public string SDKManufacture
        {
            get
            {
                return "TELRIRIX";
            }
        }
    }
}
