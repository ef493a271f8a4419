/*
 * Scene control for one sticky watermark. It shows an amount in "coin_txt" and exposes itself, its
 * cell and its icon id through IMovableIcon. It also passes named animation requests and state
 * machine events to its scene object.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot270.StickyWatermarks
{
    [NotUniquePerMoment(20)]
    [SlotResource("slot/sticky_icons/sticky_icons.object")]
    public class Slot270StickyWatermarkUiControl : UiControl, IMovableIcon
    {
        private AbstractTextRendererNode _watermarkAmountText;

        /// <summary>
        /// The movable node is this control itself.
        /// </summary>
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }
        public int IconId { get; set; }

        public Slot270StickyWatermarkUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // SetValue depends on this lookup, so it cannot be called before initialization.
            _watermarkAmountText = FindById<AbstractTextRendererNode>("coin_txt");
        }


        /// <summary>
        /// Returns the scene object's animation with that name.
        /// </summary>
        public AbstractIntervalAction GetAnimationByName(string animationName)
        {
            return _sceneObject.GetAnimation(animationName);
        }

        public void SetValue(int amount)
        {
            _watermarkAmountText.TextRenderer.Text = amount.ToString();
        }

        /// <summary>
        /// Posts the event without waiting. Use SetStateAsync when the caller must wait for the
        /// state to finish.
        /// </summary>
        public void SetState(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
        }

        public Task SetStateAsync(string state, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync(state, token);
        }
    }
}
