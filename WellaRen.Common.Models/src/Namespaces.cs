// Namespaces that the member code names in using directives but takes no type from.
namespace WellaRen.Common.Models.Entities
{
    internal static class NamespaceMarker
    {
    }
}
