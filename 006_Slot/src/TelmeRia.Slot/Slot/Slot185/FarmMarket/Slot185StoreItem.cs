using TelmeRia.Shared.Slot.SlotMarket;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    /// <summary>
    /// A card of the farm market's pages (scene object card{id}): its button, price, card side and the holder the
    /// crop flies from; its idle animation, and the question mark's sound where the page gives one.
    /// </summary>
    internal class Slot185StoreItem : AbstractSlotStoreItem
    {
        private readonly ControlNode _idleSound;

        public Slot185StoreItem(int id, ControlNode idleSound = null) : base(id)
        {
            _idleSound = idleSound;
        }

        protected override ITextRenderer GetPriceText(ControlNode rootSceneObject)
        {
            return rootSceneObject.FindById<AbstractTextRendererNode>("price_text")?.TextRenderer;
        }

        protected override ControlNode GetItemSide(ControlNode rootSceneObject)
        {
            return rootSceneObject.FindById<ControlNode>("card_side") ?? rootSceneObject;
        }

        protected override AbstractNode GetFlyHolder(ControlNode rootSceneObject)
        {
            return rootSceneObject.FindById<ControlNode>("fly_holder") ?? rootSceneObject;
        }

        protected override ButtonNode GetActionButton(ControlNode rootSceneObject)
        {
            return rootSceneObject as ButtonNode ?? rootSceneObject.FindById<ButtonNode>("card_btn");
        }

        public override void StartIdleState()
        {
            PostItemSideStateMachineEvent("idle");
            _idleSound?.PostStateMachineEvent("play");
        }

        public override void StopIdleState()
        {
            PostItemSideStateMachineEvent("stop_idle");
        }
    }
}
