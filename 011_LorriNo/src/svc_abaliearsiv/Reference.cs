/*
 * Calls a SOAP web service operation that takes an invoice id and returns a result record, either
 * as a blocking call or through the Begin/End asynchronous pair. Service1 sets its endpoint in the
 * constructor. Each call packs the single int into an argument array and lets
 * SoapHttpClientProtocol send it as a wrapped document-literal request. The first element of the
 * returned array is cast to tEARSIVRESULT, whose public fields receive the deserialized response.
 */
namespace LorriNo.svc_abaliearsiv {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://tempuri.org/")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Service1() {
            // Every new instance targets this endpoint, and callers can assign Url afterwards to
            // point at another server.
            this.Url = "http://einvoice.example/service.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EARSIVFATURA_GONDER", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public tEARSIVRESULT EARSIVFATURA_GONDER(int faturaid) {
            // The string passed to Invoke must equal this method's name, because the protocol
            // looks up the method's SOAP attributes by that name.
            object[] results = this.Invoke("EARSIVFATURA_GONDER", new object[] {
                        faturaid});
            // Index 0 holds the single return value, and a SOAP fault surfaces as an exception
            // from Invoke instead.
            return ((tEARSIVRESULT)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEARSIVFATURA_GONDER(int faturaid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EARSIVFATURA_GONDER", new object[] {
                        faturaid}, callback, asyncState);
        }
        
        /// <remarks/>
        public tEARSIVRESULT EndEARSIVFATURA_GONDER(System.IAsyncResult asyncResult) {
            // EndInvoke must receive the IAsyncResult returned by BeginEARSIVFATURA_GONDER; it
            // waits for the response and rethrows any failure from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((tEARSIVRESULT)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class tEARSIVRESULT {
        
        /// <remarks/>
        public bool error;
        
        /// <remarks/>
        public string errormsg;
        
        /// <remarks/>
        public string ettn;
        
        /// <remarks/>
        public int earsivfaturaid;
        
        /// <remarks/>
        public string faturano;
    }
}
