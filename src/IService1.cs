using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml;

namespace ZdravnaKasaService
{
    // NOTE: You can use the "Rename" command on the "Refactor" menu to change the interface name "IService1" in both code and config file together.
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Exposed as an HTTP GET with both IDs in the query string. Wrapped style puts the
        /// returned string inside an element named after the operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "Check?egn={egn}&lkn={lkn}",
           Method = "GET",
           BodyStyle = WebMessageBodyStyle.Wrapped,
           ResponseFormat = WebMessageFormat.Xml)]
        string check(string egn, string lkn);

        /// <summary>
        /// This operation has no web template, so it is not mapped to a URI.
        /// </summary>
        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }
}
