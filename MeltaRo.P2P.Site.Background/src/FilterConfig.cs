/*
 * Registers two global exception-handling filters for every MVC action, the project's
 * ExecptionAttribute with order 1 and HandleErrorAttribute with order 2.
 */
using System.Web;
using System.Web.Mvc;

namespace MeltaRo.P2P.Site.Background
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new Filters.ExecptionAttribute(), 1);
            filters.Add(new HandleErrorAttribute(), 2);
        }
    }
}
