/*
 * Scene control for a re-spin cash icon. It loads the cash object, finds its state-machine node
 * and price text, shows a shortened price, and drives idle and win animations through
 * state-machine events.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons
{
    /// <summary>
    /// Up to 25 instances may exist at once, matching cash icons that can fill many grid positions.
    /// </summary>
    [NotUniquePerMoment(25)]
    [DynamicSlotResource("slot/re_spins/cash.object")]
    internal class Slot348ReSpinCashIconUiControl : UiControl, ISlot348ReSpinIcon
    {
        private const string PriceTxt = "txt_scat";
        private ControlNode             _node;
        private BitmapTextNode          _coinsTextField;
        
        public AbstractNode Node => this;

        public long Price { get; set; }
        public int IconId { get; set; }
        public Slot348ReSpinIconTypes IconType { get; set; }

        public Slot348ReSpinCashIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // Takes the first ControlNode in the object. This must run before SetPrice, IdleState
            // or WinAnimationAsync, since they use the nodes found here.
            _node = _sceneObject.FindByType<ControlNode>().First();
            _coinsTextField = _sceneObject.FindById<BitmapTextNode>(PriceTxt);
        }

        public void SetPrice(long price)
        {
            Price = price;
            // Price keeps the exact value, while the text field shows it through
            // ToShortenedString(3).
            _coinsTextField.TextRenderer.Text = Price.ToShortenedString(3);
        }

        public void IdleState()
        {
            _node.PostStateMachineEvent("idle");
        }

        /// <summary>
        /// Posts the anim event with the token and returns that task wrapped with WithCancellation
        /// on the same token.
        /// </summary>
        public Task WinAnimationAsync(CancellationToken token)
        {
            var task = _node.PostStateMachineEventAsync("anim", token);
            return task.WithCancellation(token);
        }
    }
}
