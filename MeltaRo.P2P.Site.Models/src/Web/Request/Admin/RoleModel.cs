/*
 * Adds no members and carries only the inherited admin and request fields.
 */
namespace MeltaRo.P2P.Site.Models.Web.Request.Admin
{
    public class RoleModel : RequestAdminBase
    {
    }
}
