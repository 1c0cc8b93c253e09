// Namespaces that the site services name in using directives but take no type from.
namespace MeltaRo.P2P.Data.Model.UsersManagement
{
    internal static class NamespaceMarker
    {
    }
}
