/*
 * View wrapper for the frenzy scatter scene object, loaded from the slot resource path. It posts
 * events to the root and "content" state machines and writes the price into the text nodes. The
 * root is cast to ControlNode in InitializeComponents, so its methods rely on that step having
 * run.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon
{
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Scene.Resources.Slot;
    using Slots.Common.Screen;
    using Slots.Common.Utils;
    using Slots.Common.Utils.Machines;

    [SlotResource("slot/frenzy/scatter.object")]
    [NotUniquePerMoment(30)]
    public class CollectableFrenzyIcon : UiControl
    {
        private const string PriceTextName = "coin_txt";
        private const string StateNode = "content";

        private ControlNode _controlNode;

        public CollectableFrenzyIcon(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _controlNode = (ControlNode)_sceneObject;
        }

        public void ResetPosition() => TransformModel.Position = Vector2D.Zero;

        public void SetMainState(string state) => _controlNode.PostStateMachineEvent(state);

        public void SetState(string state) => _controlNode.FindById<ControlNode>(StateNode).PostStateMachineEvent(state);

        /// <summary>
        /// The same text goes to every node with this id. A positive price is shortened to at most
        /// 3 digits with ceiling rounding; zero or a negative price shows empty text.
        /// </summary>
        public void SetPrice(long price) => _controlNode.FindAllById<AbstractTextRendererNode>(PriceTextName)
            .ForEach(x => x.TextRenderer.Text =
                price > 0 ? price.ToShortenedString(digits: 3, roundingMode: TypeExtensions.RoundingMode.Ceiling)
                : string.Empty);
    }
}
