// Namespaces that the admin code names in using directives but takes no type from.
namespace MeltaRo.P2P.Common.ExpressionExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Common.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Common.SystemMessage
{
    internal static class NamespaceMarker
    {
    }
}
