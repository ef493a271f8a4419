/*
 * Drives the progressive indicator's visual state by posting named events to the state machine of
 * the node from the node scene provider. Each call fetches the node from the provider again, and
 * the class keeps no state of its own. Activate, Default, Hide and Lock map to "watermark", "up",
 * "hide" and "dim".
 */
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Indicator
{
    public class Slot311ProgressiveIndicator
    {
        private readonly ISlot290NodeSceneProvider _progressiveIndicatorProvider;

        public Slot311ProgressiveIndicator(ISlot290NodeSceneProvider progressiveIndicatorProvider)
        {
            _progressiveIndicatorProvider = progressiveIndicatorProvider;
        }
        
        public void Activate()
        {
            _progressiveIndicatorProvider.GetNode().PostStateMachineEvent("watermark");
        }

        public void Default()
        {
            _progressiveIndicatorProvider.GetNode().PostStateMachineEvent("up");
        }

        public void Hide()
        {
            _progressiveIndicatorProvider.GetNode().PostStateMachineEvent("hide");
        }

        public void Lock()
        {
            _progressiveIndicatorProvider.GetNode().PostStateMachineEvent("dim");
        }
    }
}
