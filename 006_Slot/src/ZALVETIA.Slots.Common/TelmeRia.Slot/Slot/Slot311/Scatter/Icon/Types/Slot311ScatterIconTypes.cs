/*
 * Names of the scatter icon types, including a sticky-wild variant and its recovery counterpart.
 * Values equal their identifiers through nameof, so renaming a constant changes the key.
 */
namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    /// <summary>
    /// Scatter icon catalogue.
    /// </summary>
    public static class Slot311ScatterIconTypes
    {
        public const string Scatter = nameof(Scatter);
        public const string AdditionalScatter = nameof(AdditionalScatter);

        public const string StickyWildScatter = nameof(StickyWildScatter);
        public const string StickyWildScatterRecovery = nameof(StickyWildScatterRecovery);
    }
}
