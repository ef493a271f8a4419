// Stand-in for the Monosyne engine and the reel engine: the namespaces the code imports whose types are not
// (yet) called for. Each holds only a marker, so that "using" lines resolve; types are added as callers need them.

namespace ReelsEngine.Actions { internal static class NamespaceMarker { } }
namespace ReelsEngine.CheatProtection { internal static class NamespaceMarker { } }
namespace ReelsEngine.Config.SlotProcessing.NonDuplicatingIcons { internal static class NamespaceMarker { } }
namespace ReelsEngine.Container.Utils { internal static class NamespaceMarker { } }
namespace ReelsEngine.Core.GameEngine.BaseGame { internal static class NamespaceMarker { } }
namespace ReelsEngine.Core.ReelNetAPI { internal static class NamespaceMarker { } }
namespace ReelsEngine.Data { internal static class NamespaceMarker { } }
namespace ReelsEngine.DataSources { internal static class NamespaceMarker { } }
namespace ReelsEngine.Entities.Components { internal static class NamespaceMarker { } }
namespace ReelsEngine.Entities.Extensions { internal static class NamespaceMarker { } }
namespace ReelsEngine.EntityTools { internal static class NamespaceMarker { } }
namespace ReelsEngine.Icons { internal static class NamespaceMarker { } }
namespace ReelsEngine.IconsStorageProviders { internal static class NamespaceMarker { } }
namespace ReelsEngine.Machines { internal static class NamespaceMarker { } }
namespace ReelsEngine.Mapping { internal static class NamespaceMarker { } }
namespace ReelsEngine.Messages { internal static class NamespaceMarker { } }
namespace ReelsEngine.Nudging { internal static class NamespaceMarker { } }
namespace ReelsEngine.Paylines.Model { internal static class NamespaceMarker { } }
namespace ReelsEngine.Sequence.GameMode { internal static class NamespaceMarker { } }
namespace ReelsEngine.SymbolCalculators.Helpers { internal static class NamespaceMarker { } }
namespace ReelsEngine.Symbols { internal static class NamespaceMarker { } }
namespace ReelsEngine.Systems { internal static class NamespaceMarker { } }
namespace ReelsEngine.Utilites { internal static class NamespaceMarker { } }
namespace ReelsEngine.Utils { internal static class NamespaceMarker { } }
namespace ReelsEngine.Win { internal static class NamespaceMarker { } }
