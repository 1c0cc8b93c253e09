/*
 * Register leaves the passed HttpConfiguration unchanged, so no Web API routes are added.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace MeltaRo.P2P.Site.Background
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {

        }
    }
}
