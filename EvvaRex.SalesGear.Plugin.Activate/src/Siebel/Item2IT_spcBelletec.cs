//------------------------------------------------------------------------------
// Client proxy of the Siebel "2IT Belletec" web service (document/literal SOAP): getAppDetails
// returns the application record with the given row id as XML text.
//------------------------------------------------------------------------------

namespace EvvaRex.SalesGear.Plugin.Activate.Siebel {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Item2IT_spcBelletec", Namespace="http://siebel.com/CustomUI")]
    public partial class Item2IT_spcBelletec : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public Item2IT_spcBelletec() {
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("document/http://siebel.com/CustomUI:getAppDetails", RequestElementName="getAppDetails_Input", RequestNamespace="http://siebel.com/CustomUI", ResponseElementName="getAppDetails_Output", ResponseNamespace="http://siebel.com/CustomUI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AppDetails")]
        public string getAppDetails(string RowId) {
            object[] results = this.Invoke("getAppDetails", new object[] {
                        RowId});
            return ((string)(results[0]));
        }
    }
}
