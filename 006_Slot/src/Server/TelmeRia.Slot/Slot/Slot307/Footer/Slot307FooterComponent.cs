/*
 * Footer that adds a second win text node, found in the slot scene by the id "win_text", to the
 * base game-state-machine footer. The node is reset to 0 on Initialize and on Accelerate, and set
 * to the win count on each SetWin. The footer also reapplies the average bet after a bet change
 * while IsAverageBet holds, and it switches the footer to busy spin after End.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.SpinSkin;
using IEventAggregator = Slots.Common.IEventAggregator;

namespace TelmeRia.Slot.Slot.Slot307.Footer
{
    internal class Slot307FooterComponent : FooterWithGameStateMachine<FooterWithFsModeConfiguration>
    {
        private readonly IAverageBetController _averageBetController;
        private readonly ICondition _isAverageBet;
        private readonly System.Lazy<BitmapTextNode> _winBoxMini;

        public Slot307FooterComponent(
            IAverageBetController averageBetController,
            IConditionProvider conditionProvider,
            IEventAggregator eventAggregator,
            ISlotSceneProvider sceneProvider,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams
        ) : base(
            eventAggregator,
            controlFactory,
            faceliftFeatureChecker,
            gameSession,
            featuresChecker,
            skinableUnitKeeper,
            slotParams
        )
        {
            _averageBetController = averageBetController;
            // The lookup is deferred until the first write, so constructing the component does not
            // touch the slot scene.
            _winBoxMini = new System.Lazy<BitmapTextNode>(() => sceneProvider.SlotScene.FindById<BitmapTextNode>("win_text"));
            _isAverageBet = conditionProvider.GetCondition<ICondition>("IsAverageBet");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The base runs first; then the mini box starts at 0.
            SetWinBoxMini(0L);
        }

        protected override void SetWin(long count, long winAmount)
        {
            base.SetWin(count, winAmount);
            // The mini box receives count, not winAmount.
            SetWinBoxMini(count);
        }

        public override void Handle(Accelerate message)
        {
            base.Handle(message);
            // The mini box is cleared after the base has handled Accelerate.
            SetWinBoxMini(0L);
        }
        
        private void SetWinBoxMini(long win) =>
            _winBoxMini.Value.TextRenderer.Text = win.ToCommaSeparatedString();

        public override void Handle(BetChanged message)
        {
            base.Handle(message);
            // The condition is checked on every bet change, after the base handler. In average bet
            // mode the average bet is therefore set again each time the bet changes.
            if (_isAverageBet.IsSatisfied())
            {
                _averageBetController.SetAverageBet();
            }
        }
        
        public override void Handle(End message)
        {
            base.Handle(message);
            // After the base End handling, the footer is put into its busy-spin state; the start
            // super free spins worker makes the same call.
            _footer.ToBusySpin();
        }
    }
}
