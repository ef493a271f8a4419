/*
 * Scene control for the feature icon. It exposes the landing animation and the idle state as
 * state-machine events.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation
{
    [SlotResource("slot/icons_rs/feature_trigger_icon.object")][NotUniquePerMoment(32)]
    public class Slot290FeatureIconUiControl : UiControl
    {
        public Slot290FeatureIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task LandAsync(CancellationToken token)
        {
            // The returned task ends when the "anticipation" event completes or the token cancels.
            return this._sceneObject.PostStateMachineEventAsync("anticipation", token);
        }

        public void Idle()
        {
            _sceneObject.PostStateMachineEvent("idle");
        }
    }
}
