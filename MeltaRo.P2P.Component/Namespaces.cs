// Namespaces that the admin code names in using directives but takes no type from.
namespace MeltaRo.P2P.Component.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Component.Linq
{
    internal static class NamespaceMarker
    {
    }
}
