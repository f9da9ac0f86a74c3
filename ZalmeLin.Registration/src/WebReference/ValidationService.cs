/*
 * SOAP client for the license validation service, together with the LicenseDTO it exchanges.
 * ValidationService sends isValid as an RPC-style call in the service namespace and reads the
 * boolean reply; the Begin/End pair does the same asynchronously. The constructor sets a default
 * endpoint, which HttpLicensor replaces with the license's own validation URL before calling.
 */
namespace ZalmeLin.Registration.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ValidationSoapBinding", Namespace="urn:impl.service.axis.ws.ls.zaltatia.co.uk")]
    public class ValidationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ValidationService() {
            this.Url = "http://203.0.113.10:8080/ls/ws/Validation";
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="urn:impl.service.axis.ws.ls.zaltatia.co.uk", ResponseNamespace="urn:impl.service.axis.ws.ls.zaltatia.co.uk")]
        [return: System.Xml.Serialization.SoapElementAttribute("isValidReturn")]
        public bool isValid(LicenseDTO in0) {
            // The single argument is serialised into the request; the first element of the reply
            // array is the boolean result, named isValidReturn in the response.
            object[] results = this.Invoke("isValid", new object[] {
                        in0});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginisValid(LicenseDTO in0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("isValid", new object[] {
                        in0}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginisValid, and blocks until the reply
        /// arrives.
        /// </summary>
        public bool EndisValid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
    }
    
    /// <summary>
    /// Serialised as the SOAP type LicenseDTO. HttpLicensor fills seven fields, and the rest are
    /// sent with their defaults: null, zero or DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("LicenseDTO", "urn:impl.dto.axis.ws.ls.zaltatia.co.uk")]
    public class LicenseDTO {
        
        public string active;
        
        public string[] domains;
        
        public System.DateTime generatedDate;
        
        public int id;
        
        public int itemNumber;
        
        public string keyString;
        
        public int period;
        
        public string primaryDomain;
        
        public string productTypeCode;
        
        public string providerCode;
        
        public int providerId;
        
        public System.DateTime registrationDate;
        
        public string signature;
        
        public string statusCode;
        
        public string typeCode;
        
        public System.DateTime updateDate;
        
        public LicenseDTO() {
        }
    }
}
