/*
 * Wraps a scene object as a multiplier icon whose look is driven by state machine events and whose
 * coin text follows a stored price. InitializeComponents must run before any setter, because every
 * method reaches the scene through the node it stores.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot340.Wilds
{
    [SlotResource("slot/frenzy/multiply.object")]
    [NotUniquePerMoment(30)]
    public class Slot340WildScatterIcon : UiControl
    {
        private const string PriceTextName = "coin_txt";
        private const string ContentNode = "content";
        
        private ControlNode _controlNode;
        
        public long Price { get; set; }
        
        public Slot340WildScatterIcon(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            // The explicit cast throws if the scene object is some other node type, so a wrong
            // resource fails at setup rather than on the first state change.
            _controlNode = (ControlNode)_sceneObject;
        }

        public void SetMainState(string state)
        {
            _controlNode.PostStateMachineEvent(state);
        }
        
        public void SetSubState(string state)
        {
            _controlNode.FindAllById<ControlNode>(ContentNode)
                .ForEach(node => 
                {
                    node?.PostStateMachineEvent(state);
                });
        }
        
        public void SetPrice(long price)
        {
            Price = price;
            
            _controlNode.FindAllById<AbstractTextRendererNode>(PriceTextName).ForEach(x =>
            {
                // A price of zero or less blanks the text, but Price still keeps the value passed
                // in.
                x.TextRenderer.Text = price > 0 ? price.ToShortenedString(3) : string.Empty;
            });
        }
    }
}
