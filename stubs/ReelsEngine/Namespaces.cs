// Stand-in for the Monosyne engine and the reel engine: the namespaces the code imports whose types are not
// (yet) called for. Each holds only a marker, so that "using" lines resolve; types are added as callers need them.

namespace ReelsEngine.CheatProtection { internal static class NamespaceMarker { } }
namespace ReelsEngine.Entities.Extensions { internal static class NamespaceMarker { } }
namespace ReelsEngine.EntityTools { internal static class NamespaceMarker { } }
namespace ReelsEngine.Messages { internal static class NamespaceMarker { } }
namespace ReelsEngine.Symbols { internal static class NamespaceMarker { } }
namespace ReelsEngine.Systems { internal static class NamespaceMarker { } }
namespace ReelsEngine.Utils { internal static class NamespaceMarker { } }
