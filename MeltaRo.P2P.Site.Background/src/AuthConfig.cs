/*
 * Holds an authentication setup hook whose body is empty, so it registers nothing.
 */
using System.Web;
using System.Web.Optimization;

namespace MeltaRo.P2P.Site.Background
{
    public static class AuthConfig
    {
        public static void RegisterAuth()
        {

        }
    }
}
