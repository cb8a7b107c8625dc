/*
 * SOAP client of the maker's property and base-data web service (Service.asmx); the address is
 * set through Url (WebServiceFactory). Every method returns the service's XML text.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Renrafen.ToolBox.Business.com.quarovo.service
{
    /// <summary>
    /// SOAP requests are sent with this binding namespace, and each method's SoapDocumentMethod
    /// action names the operation.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            // The default address comes from application settings; a caller may replace Url before
            // calling a method.
            this.Url = Renrafen.ToolBox.Business.Properties.Settings.Default.Renrafen_ToolBox_Business_com_quarovo_service_Service;
        }

        [SoapDocumentMethod("http://tempuri.org/DownloadPropertyDefValueBySysSortId")]
        public string DownloadPropertyDefValueBySysSortId(string sequence, int sysSortId)
        {
            // Invoke sends the arguments in the order of the method's parameters and blocks until
            // the reply arrives. Element 0 of the returned array is the operation's return value.
            return (string)this.Invoke("DownloadPropertyDefValueBySysSortId", new object[] { sequence, sysSortId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UpdatePropertyDefValueBySysSortId")]
        public string UpdatePropertyDefValueBySysSortId(string sequence, int sysSortId, string updateTime)
        {
            // The Update methods also send updateTime as text, exactly as the caller formats it.
            return (string)this.Invoke("UpdatePropertyDefValueBySysSortId", new object[] { sequence, sysSortId, updateTime })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/DownloadPropertyInfoBySysSortId")]
        public string DownloadPropertyInfoBySysSortId(string sequence, int sysSortId)
        {
            return (string)this.Invoke("DownloadPropertyInfoBySysSortId", new object[] { sequence, sysSortId })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UpdatePropertyBySysSortId")]
        public string UpdatePropertyBySysSortId(string sequence, int sysSortId, string updateTime)
        {
            return (string)this.Invoke("UpdatePropertyBySysSortId", new object[] { sequence, sysSortId, updateTime })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/UpdateBaseData")]
        public string UpdateBaseData(string sequence, string tableName, string updateTime)
        {
            // UpdateBaseData names the table by its text tableName instead of a category id.
            return (string)this.Invoke("UpdateBaseData", new object[] { sequence, tableName, updateTime })[0];
        }
    }
}
