/*
 * UI control for one sticky icon, bound to a scene object. On initialisation it finds the first
 * ControlNode and the coins_txt text node. It shows a price on that text and drives the node's
 * state machine with idle and win events.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;
using Monosyne.Ext;
using Monosyne.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.UI
{
    [NotUniquePerMoment(15)]
    [DynamicSlotResource("slot/stickyicons/{goldBag}.object")]
    public class Slot339StickyIconUIControl : UiControl
    {
        private ControlNode _node;
        private BitmapTextNode _coinsTextField;
        
        public Monosyne.Scene.V3.ControlNode Node => _node;
        /// <summary>
        /// Setting Price directly leaves the text unchanged; SetPrice updates both.
        /// </summary>
        public long Price { get; set; }
        public long PriceValue { get; set; }
        
        public int IconId { get; set; }

        public Slot339StickyIconUIControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // LINQ First throws if the scene object holds no ControlNode, so the loaded object
            // must contain one.
            _node = _sceneObject.FindByType<ControlNode>().First();
            _coinsTextField = _sceneObject.FindById<BitmapTextNode>("coins_txt");
        }
        public void SetPrice(long price)
        {
            Price = price;
            _coinsTextField.TextRenderer.Text = Price.ToShortenedString(3, 1);
        }

        public void IdleState()
        {
            _node.PostStateMachineEvent("idle");
        }

        public Task WinAnimationAsync(CancellationToken token)
        {
            // The returned task follows the "win" state machine event and is tied to the token.
            return _node.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }
    }
}
