/*
 * Switches the special reel icon between a "collect" and a "default" animation state. It posts the
 * state name as a state machine event to the first child of that icon's model on the first reel
 * engine.
 */
namespace TelmeRia.Slot.Slot.Slot343.Progress
{
    using TelmeRia.Shared.Slot.MultiEngine;
    using Monosyne.Ext;

    public class Slot343IconModifier
    {
        private const string CollectState = "collect";
        private const string DefaultState = "default";
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot343IconModifier(IMultiReelEngine multiReelEngine)
        {
            _multiReelEngine = multiReelEngine;
        }

        /// <summary>
        /// Virtual so a subclass can target another icon id; 17 here.
        /// </summary>
        protected virtual int SpecialIconId => 17;

        public void SetCollectState()
        {
            SetIconsState(SpecialIconId, CollectState);
        }

        public void SetDefaultState()
        {
            SetIconsState(SpecialIconId, DefaultState);
        }

        private void SetIconsState(int iconId, string state)
        {
            // Only reel engine 0's icon model is changed. The null check skips the event when the
            // first child is null.
            var icon = _multiReelEngine.ReelEngines[0].IconModel.Icon(iconId).Children[0];
            if (icon == null)
            {
                return;
            }

            icon.PostStateMachineEvent(state);
        }
    }
}
