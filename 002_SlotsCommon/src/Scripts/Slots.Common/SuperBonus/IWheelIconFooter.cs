/*
 * Exposes holders for the super-bonus wheel icon and its counter icon.
 */
namespace Slots.Common.SuperBonus
{
    using Monosyne.Scene.V3;

    public interface IWheelIconFooter
    {
        ContainerNode SuperBonusWheelIconHolder { get; }

        ContainerNode SuperBonusWheelCounterIconHolder { get; }
    }
}
