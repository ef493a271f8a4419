using TelmeRia.Shared.Slot.FastSpin.Controllers;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot369.FastSpin
{
    /// <summary>
    /// The fast spin highlight of Slot369 (and the slots built on it): the slot scene's node of the given name shown and
    /// set back to default with the fast spin button's stop button.
    /// </summary>
    public class Slot369FastSpinHighlightController : FastSpinHighlightController
    {
        public Slot369FastSpinHighlightController(string highlightNodeName, ISlotSceneProvider sceneProvider,
            FastSpinButtonController fastSpinButtonController)
            : base(highlightNodeName, sceneProvider, fastSpinButtonController)
        {
        }
    }
}
