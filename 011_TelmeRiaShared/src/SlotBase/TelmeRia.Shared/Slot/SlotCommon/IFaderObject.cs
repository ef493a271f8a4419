/*
 * Pairs a render-states node with two methods that hand out the show and hide fade interval
 * actions.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.SlotCommon
{
    public interface IFaderObject
    {
        RenderStatesNode FaderObject { get; }
        AbstractIntervalAction GetShowFadeAnimation();
        AbstractIntervalAction GetHideFadeAnimation();
    }
}
