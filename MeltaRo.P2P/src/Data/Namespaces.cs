// Namespaces that the admin code names in using directives but takes no type from.
namespace MeltaRo.P2P.Data.IServices.Acc
{
    /// <summary>
    /// A namespace exists only once something is declared inside it. This empty static class gives
    /// the namespace a type, so a using directive that names it resolves.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Admins
{
    /// <summary>
    /// The class has no members and, being static, cannot be instantiated. Its only effect is to
    /// make the enclosing namespace exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Company
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Deposits
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Explore
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Financings
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Front
{
    /// <summary>
    /// Every marker here is named NamespaceMarker. In a file that imports two of these namespaces,
    /// the bare name NamespaceMarker is ambiguous and must be qualified.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Health
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Investment
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Logs
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Mem
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Messages
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.News
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.NewsClass
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.P2PPlatformInfo
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.P2PService
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.P2pPlatformContact
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.P2pTeam
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Products
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Site
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IServices.Users
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.IRepositories
{
    /// <summary>
    /// This one and the next sit directly under Data, not under IServices, so they create
    /// namespaces at that level.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Expressions
{
    internal static class NamespaceMarker
    {
    }
}
