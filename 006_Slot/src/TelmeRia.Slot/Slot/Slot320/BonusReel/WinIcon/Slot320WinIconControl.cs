/*
 * Scene control for a bonus wheel win icon, loaded from a resource path filled in with a size
 * string. It finds the free-spins and coin text nodes when initialized and switches to a prize
 * state by posting that state as an event. It then animates the node named after that state.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon
{
    [NotUniquePerMoment(1)]
    [DynamicSlotResource("slot/icons_WheelWin/{0}.object")]
    public class Slot320WinIconControl : UiControl
    {
        private AbstractNode _stateNode;
        private BitmapTextNode _fsCountText;
        private TextRendererNode _coinAmountText;

        public Slot320WinIconControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _fsCountText = _sceneObject.FindById<BitmapTextNode>("fs_txt");
            _coinAmountText = _sceneObject.FindById<TextRendererNode>("coin_txt");
        }

        public Task AnimAsync(CancellationToken token)
        {
            return _stateNode.PostStateMachineEventAsync("anim", token);
        }
        
        /// <summary>
        /// SetPrizeState must run before AnimAsync, because _stateNode is only found here, by the
        /// same id as the posted event.
        /// </summary>
        public void SetPrizeState(string state)
        {
            _sceneObject.PostStateMachineEvent(state);
            _stateNode = _sceneObject.FindById(state);
        }
        
        public void SetFreeSpinsCount(int count)
        {
            _fsCountText.TextRenderer.Text = count.ToString();
        }
        
        public void SetWinAmount(long amount)
        {
            _coinAmountText.TextRenderer.Text = amount.ToShortenedString(3, 1);
        }
    }
}
