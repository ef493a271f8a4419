/*
 * Footer feature UI exposing a single holder node for the hatching gifts toaster.
 */
namespace Slots.Common.SlotUi
{
    using Monosyne.Scene.V3;

    public interface IFooterFeaturesUi
    {
        ContainerNode HatchingGiftsToasterHolder { get; }
    }
}
