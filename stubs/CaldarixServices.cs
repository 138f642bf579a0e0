// Stand-in for the client of the online licence service, which can't be had here. It always
// refuses: every call throws a WebException.
using System.Net;

namespace QuickResizer.CaldarixServices
{
    public class CaldarixServices
    {
        public IWebProxy Proxy { get; set; }

        public string ActivateProduct(int productID, string userName, string userKey, string computerName)
        {
            throw new WebException("The licence service is not available.");
        }

        public string InactivateProduct(int productID, string userName, string userKey, string computerName)
        {
            throw new WebException("The licence service is not available.");
        }
    }
}
