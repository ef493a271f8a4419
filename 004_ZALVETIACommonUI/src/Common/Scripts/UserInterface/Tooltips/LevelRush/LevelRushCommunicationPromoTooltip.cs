/*
 * A promotion tooltip that opens and closes by posting "show" and "hide" to its control node's
 * state machine, and can close itself after a delay. Show and ShowWithAutoClose both advance a
 * shared show counter. When its wait ends, the auto-close hides the tooltip only if it was not
 * disposed and no later show has moved the counter on, so the most recent show decides when the
 * tooltip closes.
 */
using ZALVETIA.Common.Model.Tooltip;
using ZALVETIA.Common.UserInterface.Tooltips.Abstract;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

#pragma warning disable 4014

namespace ZALVETIA.Common.UI.UserInterface.Tooltips.LevelRush
{
    public class LevelRushCommunicationPromoTooltip : PromotionTooltipBase
    {
        #region Constants

        private const string Close = "hide";
        private const string Open = "show";
        private const int ShowDelay = 5000;

        #endregion

        private int _showVersion;

        public LevelRushCommunicationPromoTooltip(IEventAggregator eventAggregator, ControlNode sceneObject, ContainerNode parentScene)
            : base(PromotionTooltipType.CommunicationTooltip, eventAggregator, sceneObject, parentScene)
        {
        }

        protected override void OnHide()
        {
            // Posts the close event only while shown, so a hide on a closed tooltip sends nothing.
            if (IsShown)
            {
                ControlNode.PostStateMachineEvent(Close);
            }
        }

        public override void Show()
        {
            // Advancing the counter makes any pending auto-close see a newer version and skip its
            // Hide.
            _showVersion++;
            IsShown = true;
            ControlNode.PostStateMachineEvent(Open);
        }

        public async void ShowWithAutoClose()
        {
            var version = ++_showVersion;
            IsShown = true;
            ControlNode.PostStateMachineEvent(Open);
            // ShowDelay is 5000, in whatever unit GameTimer.Wait uses.
            await GameTimer.Wait(ShowDelay);
            if (IsDisposed || version != _showVersion)
            {
                return;
            }

            Hide();
        }

    }
}
