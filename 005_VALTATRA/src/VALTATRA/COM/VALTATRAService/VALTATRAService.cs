/*
 * Client proxy for the registration SOAP service, built on SoapHttpClientProtocol. Each operation
 * invokes the server method of the same name using document/literal wrapped style, attaches the
 * HeaderValue object as a SOAP header, and returns the first result element as a string. Every
 * blocking method has a Begin/End pair that performs the same call asynchronously. Header carries
 * the company id, device id and install type that WS fills once and reuses for every request.
 */
namespace VALTATRA.COM.VALTATRAService {
    /// <summary>
    /// Callers set Url through the constructor and should set Timeout and HeaderValue before
    /// invoking. Otherwise Timeout keeps the protocol default and no header object is available to
    /// send.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="OBMELIA-VALTATRA-WebServiceSoap", Namespace="OBMELIA.VALTATRA.WebService")]
    public class HDTYRSBSTWebService : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SoapHeader attributes find this value by the member name HeaderValue, so that string
        /// and the property name must stay identical.
        /// </summary>
        private Header headerValueField;
        
        /// <summary>
        /// Assigns Url directly, so each instance targets the address WS built from config.xml.
        /// </summary>
        public HDTYRSBSTWebService(string url) {
            this.Url = url;
        }
        
        public Header HeaderValue {
            get {
                return this.headerValueField;
            }
            set {
                this.headerValueField = value;
            }
        }
        
        /// <summary>
        /// Invoke blocks until the reply arrives or Timeout expires. A SOAP fault or timeout
        /// surfaces as an exception from Invoke, before the cast of results[0].
        /// </summary>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("OBMELIA.VALTATRA.WebService/activeDevice", RequestNamespace="OBMELIA.VALTATRA.WebService", ResponseNamespace="OBMELIA.VALTATRA.WebService", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string activeDevice(string imei) {
            object[] results = this.Invoke("activeDevice", new object[] {
                        imei});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The reply is collected by passing the returned
        /// IAsyncResult to EndactiveDevice.
        /// </summary>
        public global::System.IAsyncResult BeginactiveDevice(string imei, global::System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("activeDevice", new object[] {
                        imei}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call has not finished and returns the results array, whose
        /// element 0 is the string reply.
        /// </summary>
        public string EndactiveDevice(global::System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The operation takes no arguments, so an empty array is passed; the header alone
        /// identifies the company and device.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("OBMELIA.VALTATRA.WebService/syncDateTime", RequestNamespace="OBMELIA.VALTATRA.WebService", ResponseNamespace="OBMELIA.VALTATRA.WebService", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string syncDateTime() {
            // The returned string is either a status code or the server time, which
            // WS.syncDateTime tells apart.
            object[] results = this.Invoke("syncDateTime", new object[0]);
            return ((string)(results[0]));
        }
        
        public global::System.IAsyncResult BeginsyncDateTime(global::System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("syncDateTime", new object[0], callback, asyncState);
        }
        
        public string EndsyncDateTime(global::System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("OBMELIA.VALTATRA.WebService/uploadCarInfo", RequestNamespace="OBMELIA.VALTATRA.WebService", ResponseNamespace="OBMELIA.VALTATRA.WebService", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string uploadCarInfo(string carStr) {
            object[] results = this.Invoke("uploadCarInfo", new object[] {
                        carStr});
            return ((string)(results[0]));
        }
        
        public global::System.IAsyncResult BeginuploadCarInfo(string carStr, global::System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadCarInfo", new object[] {
                        carStr}, callback, asyncState);
        }
        
        public string EnduploadCarInfo(global::System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("OBMELIA.VALTATRA.WebService/uploadOrderInfo", RequestNamespace="OBMELIA.VALTATRA.WebService", ResponseNamespace="OBMELIA.VALTATRA.WebService", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string uploadOrderInfo(string orderStr) {
            object[] results = this.Invoke("uploadOrderInfo", new object[] {
                        orderStr});
            return ((string)(results[0]));
        }
        
        public global::System.IAsyncResult BeginuploadOrderInfo(string orderStr, global::System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadOrderInfo", new object[] {
                        orderStr}, callback, asyncState);
        }
        
        public string EnduploadOrderInfo(global::System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("HeaderValue")]
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("OBMELIA.VALTATRA.WebService/uploadPassengerInfo", RequestNamespace="OBMELIA.VALTATRA.WebService", ResponseNamespace="OBMELIA.VALTATRA.WebService", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string uploadPassengerInfo(string passengerStr) {
            object[] results = this.Invoke("uploadPassengerInfo", new object[] {
                        passengerStr});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of uploadPassengerInfo; pair it with EnduploadPassengerInfo to read
        /// the reply code.
        /// </summary>
        public global::System.IAsyncResult BeginuploadPassengerInfo(string passengerStr, global::System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadPassengerInfo", new object[] {
                        passengerStr}, callback, asyncState);
        }
        
        public string EnduploadPassengerInfo(global::System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// Serialized into the SOAP header of every operation, and its XML namespace must match the
    /// service's. WS sets CompanyId, DeviceId and InstallType once in its constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="OBMELIA.VALTATRA.WebService")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="OBMELIA.VALTATRA.WebService", IsNullable=false)]
    public class Header : global::System.Web.Services.Protocols.SoapHeader {
        
        private string companyIdField;
        
        private string deviceIdField;
        
        private string installTypeField;
        
        /// <summary>
        /// Receives attributes on the header element that match no other member, so they are kept
        /// instead of dropped during deserialization.
        /// </summary>
        private global::System.Xml.XmlAttribute[] anyAttrField;
        
        public string CompanyId {
            get {
                return this.companyIdField;
            }
            set {
                this.companyIdField = value;
            }
        }
        
        public string DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        public string InstallType {
            get {
                return this.installTypeField;
            }
            set {
                this.installTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public global::System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
