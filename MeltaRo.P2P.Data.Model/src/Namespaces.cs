// Namespaces that the admin code names in using directives but takes no type from.
namespace MeltaRo.P2P.Data.Model.Acc
{
    /// <summary>
    /// The empty class gives this namespace a type, so the compiled assembly declares the namespace
    /// and another project's using directive naming it can resolve.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Activity
{
    /// <summary>
    /// Every block reuses the class name NamespaceMarker, but each lives in its own namespace, so
    /// the names never clash.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Bank
{
    /// <summary>
    /// Bank is a separate namespace from Banks, where the bank entities are, so a using directive
    /// for one does not bring in the other.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Bid
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Borrows
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Channel
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Commons
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Company
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.ContentManage
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Deposits
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Enum
{
    /// <summary>
    /// Being internal and static, the marker cannot be created and is out of other projects' reach,
    /// so a using directive for this namespace adds no usable type to their scope.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Experience
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Explore
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.FrontCommon
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Guaranty
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Loan
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Loans
{
    /// <summary>
    /// Loan and Loans are two unrelated namespaces, and each needs its own marker.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Message
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.MoneyWorshipping
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.News
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.P2p
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Payment.Query
{
    /// <summary>
    /// Declaring Payment.Query also creates the enclosing Payment namespace, so a using directive
    /// for either name resolves.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Pft
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Product
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Project
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Share
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.SiteEnum
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Support
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.SystemMgt
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Systems
{
    /// <summary>
    /// Systems and SystemMgt are distinct namespaces, each kept present by its own marker.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.TalkToHim
{
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.User.Query
{
    /// <summary>
    /// As with Payment.Query, this declaration also creates the enclosing User namespace.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace MeltaRo.P2P.Data.Model.Zc.Query
{
    internal static class NamespaceMarker
    {
    }
}
