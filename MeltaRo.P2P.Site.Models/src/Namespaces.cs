// Namespaces that the admin code names in using directives but takes no type from.
namespace MeltaRo.P2P.Site.Models.Account { internal static class NamespaceMarker { } }
namespace MeltaRo.P2P.Site.Models.Home { internal static class NamespaceMarker { } }
namespace MeltaRo.P2P.Site.Models.Member { internal static class NamespaceMarker { } }
namespace MeltaRo.P2P.Site.Models.Payment { internal static class NamespaceMarker { } }
namespace MeltaRo.P2P.Site.Models.Supports { internal static class NamespaceMarker { } }
namespace MeltaRo.P2P.Site.Models.User { internal static class NamespaceMarker { } }
