/*
 * Declares an empty response base type with no members or behaviour.
 */
namespace MeltaRo.P2P.Site.Models.Web.Response
{
   public class ResponseBase
    {
    }
}
