/*
 * Wraps a remote SOAP web service in a client class, Service1, whose methods each post one named
 * operation over HTTP to a single endpoint URL and return the reply as a tTABLERESULT. Every
 * operation takes the same five leading strings, company, username, password, udid and versiyon,
 * and some add an xml string, an int, or an int plus two date strings. Each operation comes in
 * three forms: a blocking call built on Invoke, and a Begin/End pair built on BeginInvoke and
 * EndInvoke, where the End method must receive the IAsyncResult that its own Begin method
 * returned. The reply type bundles a DataTable, an error flag and message, an info message and an
 * optional named file carried as base64 bytes.
 */
namespace LEDMobilLib_ZENNEMEX.LEDMobilWS {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Data;
    
    
    /// <summary>
    /// The attributes make the debugger step over these members, keep designers from opening the
    /// class on a design surface, and name the SOAP binding the operations belong to. The base
    /// class does all HTTP and XML work; this class only supplies, per operation, the operation
    /// name, the ordered arguments, the reply cast and the Url it posts to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Every new instance points at the same fixed endpoint. Callers that need another server
        /// can assign Url on the instance afterwards, and each later request of that instance goes
        /// to whatever Url holds when the request is built.
        /// </summary>
        public Service1() {
            this.Url = "http://203.0.113.10:5663/ledmobilsync/service.asmx";
        }

        /// <summary>
        /// The attribute fixes the wire format of modul_bilgi: the SOAPAction header value,
        /// document style with literal XML, and a wrapper element named after the operation holding
        /// one child element per parameter. Because the children take the parameter names, renaming
        /// company, username, password, udid or versiyon changes the request the server receives,
        /// not just the C# signature. The Begin and End methods carry no attribute; the base class
        /// finds this metadata through the operation name string they pass.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/modul_bilgi", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT modul_bilgi(string company, string username, string password, string udid, string versiyon) {
            // The array order must match the order of the method's parameters, since the base
            // class pairs each value with a parameter position to name its element; swapping two
            // strings here would send each value under the other's element name with no
            // compile-time error.
            object[] results = this.Invoke("modul_bilgi", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            // Invoke returns the reply's values as an array whose first slot is the operation's
            // return value, and the cast turns it back into tTABLERESULT. A SOAP fault is thrown
            // by Invoke as a SoapException, and an HTTP failure as a WebException, before this
            // line runs, so a tTABLERESULT with ERROR set is a reply the server chose to send, not
            // a transport failure.
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns at once. callback, when not null,
        /// runs once the reply has arrived, and asyncState is handed back through the
        /// IAsyncResult's AsyncState so one callback can tell several calls apart. Server errors
        /// are neither returned nor thrown here; they surface when Endmodul_bilgi is called.
        /// </summary>
        public System.IAsyncResult Beginmodul_bilgi(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("modul_bilgi", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// Completes a call begun by Beginmodul_bilgi: EndInvoke waits for the reply if it is not
        /// in yet, then yields the same result array Invoke would. The IAsyncResult must come from
        /// a BeginInvoke on this same instance, and faults or transport errors from the request are
        /// thrown here.
        /// </summary>
        public tTABLERESULT Endmodul_bilgi(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_depohareketkaydet adds a sixth string, xml, sent as its own element after versiyon.
        /// The serializer writes the string as text with XML special characters escaped, so the
        /// server receives the markup as a string value rather than as nested elements; the proxy
        /// does not check its shape.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_depohareketkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_depohareketkaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            // The five shared strings come first and xml last, matching the signature and
            // therefore the element order in the request body.
            object[] results = this.Invoke("sp_depohareketkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Arguments go in the same order as in the blocking form, followed by callback and
        /// asyncState, which the base class keeps to itself and never puts into the request.
        /// </summary>
        public System.IAsyncResult Beginsp_depohareketkaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_depohareketkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Pairs only with Beginsp_depohareketkaydet. An IAsyncResult from another Begin method of
        /// this class would make EndInvoke read that other operation's reply, and because every
        /// operation here returns tTABLERESULT, the cast would not catch the mix-up.
        /// </summary>
        public tTABLERESULT Endsp_depohareketkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_musterikaydet has the same shape as sp_depohareketkaydet: five shared strings plus
        /// xml, with the reply in a tTABLERESULT. Only the operation name and SOAPAction differ, so
        /// the name string passed to Invoke must stay equal to this method's name for the base
        /// class to find this attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_musterikaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_musterikaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_musterikaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// The callback may run on a thread other than the caller's, so code in it that touches
        /// shared state or UI objects has to account for that.
        /// </summary>
        public System.IAsyncResult Beginsp_musterikaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_musterikaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Blocks if the reply to Beginsp_musterikaydet has not arrived yet. Called from inside the
        /// callback, it does not wait, because the callback runs only once the call has completed.
        /// </summary>
        public tTABLERESULT Endsp_musterikaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_ziyaretkaydet takes the same six arguments as the other operations with an xml
        /// parameter. The proxy adds no validation, so empty or malformed xml is sent as given, and
        /// any rejection comes back from the server, either as a fault thrown by Invoke or inside
        /// the tTABLERESULT.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_ziyaretkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_ziyaretkaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_ziyaretkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Unlike the blocking form, this path is not bounded by the instance's Timeout property,
        /// because HttpWebRequest ignores Timeout for asynchronous requests. A caller that needs a
        /// limit must enforce it itself, for example by waiting on AsyncWaitHandle with a timeout
        /// and then calling Abort on the instance.
        /// </summary>
        public System.IAsyncResult Beginsp_ziyaretkaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_ziyaretkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Returns only after the reply has been fully read and deserialized into a tTABLERESULT,
        /// including any DataTable it carries.
        /// </summary>
        public tTABLERESULT Endsp_ziyaretkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_faturakaydet, like every blocking method here, holds the calling thread for the whole
        /// HTTP round trip and deserialization, up to the instance's Timeout (100 seconds unless
        /// changed), after which a WebException is thrown. Callers on a UI thread would use the
        /// Begin/End pair instead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_faturakaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_faturakaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_faturakaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Instead of supplying a callback, a caller can poll IsCompleted on the returned
        /// IAsyncResult or wait on its AsyncWaitHandle.
        /// </summary>
        public System.IAsyncResult Beginsp_faturakaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_faturakaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// A server fault or HTTP failure during sp_faturakaydet is thrown from this call, not from
        /// Beginsp_faturakaydet, so error handling belongs around the End call.
        /// </summary>
        public tTABLERESULT Endsp_faturakaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_tahsilatkaydet and sp_evraktahsilatkaydet below have identical signatures and differ
        /// only in the operation name. A call made through the wrong one would still compile and
        /// serialize; only the name string passed to Invoke selects which server operation runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_tahsilatkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_tahsilatkaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_tahsilatkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Same argument order as sp_tahsilatkaydet, with callback and asyncState appended for the
        /// asynchronous pattern.
        /// </summary>
        public System.IAsyncResult Beginsp_tahsilatkaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_tahsilatkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from Beginsp_tahsilatkaydet; the cast trusts that the
        /// stored call was this operation.
        /// </summary>
        public tTABLERESULT Endsp_tahsilatkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// The blocking form of sp_evraktahsilatkaydet; its reply is read and cast exactly like
        /// that of sp_tahsilatkaydet, so callers distinguish the two only by which method they
        /// call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_evraktahsilatkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_evraktahsilatkaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_evraktahsilatkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// The operation name string here must match sp_evraktahsilatkaydet exactly, because
        /// BeginInvoke looks up the serialization metadata by that name rather than by this
        /// method's own name.
        /// </summary>
        public System.IAsyncResult Beginsp_evraktahsilatkaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_evraktahsilatkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Completes Beginsp_evraktahsilatkaydet and throws any fault or transport error raised by
        /// the request.
        /// </summary>
        public tTABLERESULT Endsp_evraktahsilatkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_sipariskaydet sends the five shared strings plus xml. Each call opens its own
        /// request, so two calls in a row are two independent round trips, and the proxy keeps
        /// nothing between them beyond its settings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_sipariskaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_sipariskaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_sipariskaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of sp_sipariskaydet; several such calls may be in flight at once on one
        /// instance, each tracked by its own IAsyncResult.
        /// </summary>
        public System.IAsyncResult Beginsp_sipariskaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_sipariskaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Each pending sp_sipariskaydet call needs its own End call with its own IAsyncResult to
        /// obtain its reply.
        /// </summary>
        public tTABLERESULT Endsp_sipariskaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_gpsetiketkaydet follows the same six-argument pattern; as with the others, xml
        /// travels as one escaped text element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_gpsetiketkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_gpsetiketkaydet(string company, string username, string password, string udid, string versiyon, string xml) {
            object[] results = this.Invoke("sp_gpsetiketkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Asynchronous start of sp_gpsetiketkaydet; its reply is collected by
        /// Endsp_gpsetiketkaydet.
        /// </summary>
        public System.IAsyncResult Beginsp_gpsetiketkaydet(string company, string username, string password, string udid, string versiyon, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_gpsetiketkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        xml}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed, then casts the first reply value; the cast would throw only if the
        /// stored call produced something other than tTABLERESULT.
        /// </summary>
        public tTABLERESULT Endsp_gpsetiketkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_logkaydet sends only the five shared strings, with no xml. The reply still has the
        /// full tTABLERESULT shape, so callers check ERROR the same way as for the other
        /// operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_logkaydet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_logkaydet(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("sp_logkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Five shared strings, then callback and asyncState.
        /// </summary>
        public System.IAsyncResult Beginsp_logkaydet(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_logkaydet", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// Ends sp_logkaydet and returns its reply.
        /// </summary>
        public tTABLERESULT Endsp_logkaydet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// sp_logkaydet1 adds tip as an int after versiyon. Being a value type, it is always sent
        /// as a decimal integer element, so 0 goes over the wire as 0 rather than being left out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/sp_logkaydet1", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT sp_logkaydet1(string company, string username, string password, string udid, string versiyon, int tip) {
            object[] results = this.Invoke("sp_logkaydet1", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        tip});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// tip keeps its sixth position here as well, before callback and asyncState.
        /// </summary>
        public System.IAsyncResult Beginsp_logkaydet1(string company, string username, string password, string udid, string versiyon, int tip, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("sp_logkaydet1", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        tip}, callback, asyncState);
        }

        /// <summary>
        /// Completes Beginsp_logkaydet1.
        /// </summary>
        public tTABLERESULT Endsp_logkaydet1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// db_filedownload takes only the five shared strings. If the server returns a file, it can
        /// only arrive in the reply's FILE bytes, with a name in FILENAME, since those are the only
        /// members of tTABLERESULT able to carry file content.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/db_filedownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT db_filedownload(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("db_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Suits large replies, since the base64 file body is read off the network without holding
        /// the calling thread.
        /// </summary>
        public System.IAsyncResult Begindb_filedownload(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("db_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// Returns once the whole reply, including any base64 file content, has been decoded into
        /// the byte array.
        /// </summary>
        public tTABLERESULT Enddb_filedownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// dbay_filedownload has the same five-string signature and reply handling as
        /// db_filedownload; only the operation name sent differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/dbay_filedownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT dbay_filedownload(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("dbay_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of dbay_filedownload.
        /// </summary>
        public System.IAsyncResult Begindbay_filedownload(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("dbay_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// End form of dbay_filedownload; pass the IAsyncResult from Begindbay_filedownload.
        /// </summary>
        public tTABLERESULT Enddbay_filedownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// dhar_filedownload, like the other two download operations, sends no argument beyond the
        /// five shared strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/dhar_filedownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT dhar_filedownload(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("dhar_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of dhar_filedownload.
        /// </summary>
        public System.IAsyncResult Begindhar_filedownload(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("dhar_filedownload", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// End form of dhar_filedownload.
        /// </summary>
        public tTABLERESULT Enddhar_filedownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// fn_caribakiye sends the five shared strings; any tabular data the server returns arrives
        /// in the reply's DT.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_caribakiye", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_caribakiye(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("fn_caribakiye", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of fn_caribakiye.
        /// </summary>
        public System.IAsyncResult Beginfn_caribakiye(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_caribakiye", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// End form of fn_caribakiye.
        /// </summary>
        public tTABLERESULT Endfn_caribakiye(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// fn_stokbakiye has the same five-string signature as fn_caribakiye, so only the operation
        /// name tells them apart on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_stokbakiye", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_stokbakiye(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("fn_stokbakiye", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of fn_stokbakiye.
        /// </summary>
        public System.IAsyncResult Beginfn_stokbakiye(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_stokbakiye", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// End form of fn_stokbakiye.
        /// </summary>
        public tTABLERESULT Endfn_stokbakiye(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// fn_fiyatliste adds cariid as an int after versiyon; as with tip, a value of 0 is still
        /// sent as an element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_fiyatliste", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_fiyatliste(string company, string username, string password, string udid, string versiyon, int cariid) {
            object[] results = this.Invoke("fn_fiyatliste", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// cariid keeps its sixth position, before callback and asyncState.
        /// </summary>
        public System.IAsyncResult Beginfn_fiyatliste(string company, string username, string password, string udid, string versiyon, int cariid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_fiyatliste", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid}, callback, asyncState);
        }

        /// <summary>
        /// End form of fn_fiyatliste.
        /// </summary>
        public tTABLERESULT Endfn_fiyatliste(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// fn_fiyat has the same signature as fn_fiyatliste, cariid included; the two are
        /// distinguished only by the operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_fiyat", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_fiyat(string company, string username, string password, string udid, string versiyon, int cariid) {
            object[] results = this.Invoke("fn_fiyat", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of fn_fiyat.
        /// </summary>
        public System.IAsyncResult Beginfn_fiyat(string company, string username, string password, string udid, string versiyon, int cariid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_fiyat", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid}, callback, asyncState);
        }

        /// <summary>
        /// End form of fn_fiyat.
        /// </summary>
        public tTABLERESULT Endfn_fiyat(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// fn_stokfiyat takes only the five shared strings, unlike fn_fiyat and fn_fiyatliste,
        /// which also take cariid.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_stokfiyat", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_stokfiyat(string company, string username, string password, string udid, string versiyon) {
            object[] results = this.Invoke("fn_stokfiyat", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Begin form of fn_stokfiyat.
        /// </summary>
        public System.IAsyncResult Beginfn_stokfiyat(string company, string username, string password, string udid, string versiyon, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_stokfiyat", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon}, callback, asyncState);
        }

        /// <summary>
        /// End form of fn_stokfiyat.
        /// </summary>
        public tTABLERESULT Endfn_stokfiyat(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// ilktarih and sontarih are plain strings, so the proxy does no date parsing or culture
        /// conversion: the text is sent exactly as the caller formatted it, and only the server
        /// decides which formats it accepts. cariid comes before them, and all eight values must
        /// keep this order in the argument array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/fn_cariekstre", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tTABLERESULT fn_cariekstre(string company, string username, string password, string udid, string versiyon, int cariid, string ilktarih, string sontarih) {
            object[] results = this.Invoke("fn_cariekstre", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid,
                        ilktarih,
                        sontarih});
            return ((tTABLERESULT)(results[0]));
        }

        /// <summary>
        /// Eight request arguments, then callback and asyncState; the largest argument list in the
        /// class.
        /// </summary>
        public System.IAsyncResult Beginfn_cariekstre(string company, string username, string password, string udid, string versiyon, int cariid, string ilktarih, string sontarih, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("fn_cariekstre", new object[] {
                        company,
                        username,
                        password,
                        udid,
                        versiyon,
                        cariid,
                        ilktarih,
                        sontarih}, callback, asyncState);
        }

        /// <summary>
        /// Completes Beginfn_cariekstre and returns its tTABLERESULT.
        /// </summary>
        public tTABLERESULT Endfn_cariekstre(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((tTABLERESULT)(results[0]));
        }
    }

    /// <summary>
    /// Reply shape shared by every operation of Service1. XmlType ties it to the service's XML
    /// namespace, so XmlSerializer matches the reply's elements to these public properties by name;
    /// a property renamed in C# would stop being filled from the reply unless an XmlElement name
    /// kept the old one.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class tTABLERESULT {

        /// <summary>
        /// Backing fields for the public properties; XmlSerializer ignores private fields and reads
        /// and writes only through the properties below.
        /// </summary>
        private System.Data.DataTable dtField;

        private bool eRRORField;

        private string eRRORMSGField;

        private string iNFOMSGField;

        private string fILENAMEField;

        private byte[] fILEField;

        /// <summary>
        /// XmlSerializer handles DataTable through the table's own XML support, which carries a
        /// schema along with the rows, so the table arrives with its column names and types. If the
        /// reply has no table element, DT stays null.
        /// </summary>
        public System.Data.DataTable DT {
            get {
                return this.dtField;
            }
            set {
                this.dtField = value;
            }
        }

        /// <summary>
        /// A bool defaults to false, so a reply that omits this element reads as no error; checking
        /// ERROR alone cannot tell a missing flag from a false one.
        /// </summary>
        public bool ERROR {
            get {
                return this.eRRORField;
            }
            set {
                this.eRRORField = value;
            }
        }

        /// <summary>
        /// Null when the reply leaves it out. Nothing in this class requires it to be set when
        /// ERROR is true, so callers reading it should allow for null.
        /// </summary>
        public string ERRORMSG {
            get {
                return this.eRRORMSGField;
            }
            set {
                this.eRRORMSGField = value;
            }
        }

        /// <summary>
        /// Independent of ERROR, so a reply can carry info text whether or not it reports an error.
        /// </summary>
        public string INFOMSG {
            get {
                return this.iNFOMSGField;
            }
            set {
                this.iNFOMSGField = value;
            }
        }

        /// <summary>
        /// Nothing in the class ties FILENAME to FILE; either can be set without the other.
        /// </summary>
        public string FILENAME {
            get {
                return this.fILENAMEField;
            }
            set {
                this.fILENAMEField = value;
            }
        }

        /// <summary>
        /// base64Binary makes the serializer read and write the bytes as base64 text, so the whole
        /// file travels inside the SOAP message and is held in memory as one array. Base64 uses
        /// four characters per three bytes, so a 3,000-byte file becomes 4,000 characters on the
        /// wire.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] FILE {
            get {
                return this.fILEField;
            }
            set {
                this.fILEField = value;
            }
        }
    }
}
