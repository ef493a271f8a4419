/*
 * Popup scene for collected coins, loaded from the listed resource. It shows a prize text and
 * plays a show state and then a hide state on the scatter_pay node. Callers set the prize,
 * subscribe to OnShowed, and then await Show or ShowExtraWin, which differ only in the state names
 * they post.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot159.Popups
{
    [SlotResource("slot/popups/coins/scene.object")]
    class Slot159CollectCoinsPopup : PopupV3Layout<Unit>
    {
        private const string ScatterPay = "scatter_pay";
        private const string ScatterPayText = "scatter_pay_txt";

        private const string ShowWinState = "show_win";
        private const string HideWinState = "hide_win";

        public event Action OnShowed;
        public event Action OnHided;
        
        private ControlNode _scatterPay;
        private BitmapTextNode _scatterPayText;

        public Slot159CollectCoinsPopup(ContainerNode node) : base(node)
        {
        }

        /// <summary>
        /// Finds the nodes by id after base setup; SetWinPrize and the show methods depend on them.
        /// </summary>
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            _scatterPay = FindById<ControlNode>(ScatterPay);
            _scatterPayText = FindById<BitmapTextNode>(ScatterPayText);
        }

        public void SetWinPrize(long value)
        {
            _scatterPayText.TextRenderer.Text = value.ToCommaSeparatedString();
        }
        
        public async Task Show()
        {
            // A plain collect uses the show and hide states, while ShowExtraWin uses show_win and
            // hide_win.
            await Show("show");
            
            await Hide("hide");
        }
        
        public async Task ShowExtraWin()
        {
            await Show(ShowWinState);
            
            await Hide(HideWinState);
        }
        
        private async Task Show(string state)
        {
            // OnShowed fires only after the posted state event has been awaited, so listeners
            // start after it completes.
            await _scatterPay.PostStateMachineEventAsync(state);
            
            OnShowed?.Invoke();
        }
        
        private async Task Hide(string state)
        {
            await _scatterPay.PostStateMachineEventAsync(state);
            
            OnHided?.Invoke();
        }
    }
}
