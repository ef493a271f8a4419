using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    /// <summary>One level of the breaking tiles' progress bar: where the broken tile flies to, and how the level fills.</summary>
    public interface ILevelItem
    {
        AbstractNode TargetHolder { get; }

        void Restore();

        AbstractIntervalAction GetFillAction(int offset);
    }
}
