/*
 * Holds string constants for panel ids, each value equal to its constant name; as const fields
 * they are copied into calling assemblies at compile time, so a changed value only reaches callers
 * once they are rebuilt.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher
{
    public static class JackpotPanels
    {
        public const string Default = "Default";

        public const string BaseGame = "BaseGame";

        public const string ReSpins = "ReSpins";

        public const string DoubleReSpins = "DoubleReSpins";

        public const string FreeSpins = "FreeSpins";

        public const string Custom = "Custom";
    }
}
