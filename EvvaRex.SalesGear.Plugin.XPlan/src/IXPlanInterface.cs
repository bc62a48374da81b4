/*
 * Maps each method to the remote XML-RPC method named in its attribute, so a call on the generated
 * proxy sends that named request and converts the reply to the declared return type. Login and
 * LoginAs return a string that Logout and every query call then take as their token argument.
 */
using CookComputing.XmlRpc;

namespace EvvaRex.SalesGear.Plugin.XPlan
{
    /*
	 * XML-RPC interface to be used by XmlRpcProxyGen
	 */
    public interface IXPlanInterface : IXmlRpcProxy
    {
        [XmlRpcMethod("edai.Login")]
        string Login(string userName, string password);

        [XmlRpcMethod("edai.Logout")]
        void Logout(string token);

        [XmlRpcMethod("edai.Search")]
        string Search(string token, string basePath, string queryXml);

        [XmlRpcMethod("edai.GetXML")]
        string GetXML(string token, string path);

        [XmlRpcMethod("edai.GetVal")]
        object GetValue(string token, string path);

        [XmlRpcMethod("edai.GetVals")]
        object GetValues(string token, string path);

        [XmlRpcMethod("edai.ListChildren")]
        string[] ListChildren(string token, string path);

        [XmlRpcMethod("edai.IQMplus_GetScenarios")]
        XmlRpcStruct[] GetScenarios(string token, int clientId);

        [XmlRpcMethod("edai.LoginAs")]
        string LoginAs(string userName, string password, string as_username);
    }
}
