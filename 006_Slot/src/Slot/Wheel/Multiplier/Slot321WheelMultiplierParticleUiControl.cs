/*
 * A scene control for the particle used in the multiplier animation. ShowAsync sends a state event
 * named after a reel position and then waits a fixed time. The control's node is looked up when
 * the components are initialised.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot321.Wheel.Multiplier
{
    [NotUniquePerMoment(30)]
    [SlotResource("slot/popups/multiplier/scene.object")]
    public class Slot321WheelMultiplierParticleUiControl : UiControl
    {
        /// <summary>
        /// The fixed wait in milliseconds after posting the event; it does not track how long the
        /// state animation actually runs.
        /// </summary>
        private const int AnimationDuration = 300;
        private ControlNode _controlNode;

        public Slot321WheelMultiplierParticleUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // ShowAsync relies on this lookup having run; before that, _controlNode is null.
            _controlNode = _sceneObject.FindById<ControlNode>("multiplier");
        }
        
        public Task ShowAsync(int position, CancellationToken token)
        {
            // For position 7 the event name is show_7, so the scene must define a state for each
            // position index used.
            var stateName = $"show_{position}";
            _controlNode.PostStateMachineEvent(stateName);
            return GameTimer.Wait(AnimationDuration, token: token);
        }
    }
}
