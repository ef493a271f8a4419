/*
 * Extends the Slot221 jackpot step so that, on a bonus spin, it also plays the bonus cash-icon
 * animation together with the win actions of the jackpot panel items matched to the bonus icons'
 * reels. Run starts the base step, then holds the shared awaiter open until that combined
 * animation finishes.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using Monosyne;
using Slots.Common.StagesBase;
using Monosyne.Actions.Interval;
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.Components.Jackpot;
using Monosyne.Ext;
using Monosyne.Actions;
using System.Threading;

namespace TelmeRia.Slot.Slot.Slot291.Jackpots
{
    public class Slot291JackpotComponent : Slot221JackpotComponent
    {    
        /// <summary>
        /// This is the same controller handed to the base class, kept here for the bonus animation;
        /// the builder module supplies the one registered under the Jackpot key.
        /// </summary>
        private readonly ISlot221CashIconAnimationController _bonusAnimationController;
        private readonly IFramePulse _pulse;
        private readonly ISlot221BonusConfig _bonusConfig;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot291JackpotComponent(
            IJackpotDataProvider dataProvider, 
            ISlot221CashIconAnimationController animationController,
            IFramePulse framePulse,
            ISlot221JackpotConfig config,
            IJackpotPanel<DefaultJackpotPanelItem> panel,
            ISlot221BonusConfig bonusConfig,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> responseProvider
        ) : base(dataProvider, animationController, config, panel)
        {
            _bonusAnimationController = animationController;
            _pulse = framePulse;
            _bonusConfig = bonusConfig;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// As async void, the method returns to its caller at the first await; AddRef before it and
        /// Release after it keep the awaiter from completing while the animation runs. Non-bonus
        /// spins return before AddRef, so the awaiter is left as the base step leaves it.
        /// </summary>
        public override async void Run(Awaiter<bool> awaiter)
        {
            base.Run(awaiter);
            
            if (!_responseProvider.Current.IsBonus)
            { 
                return;
            }
            
            awaiter.AddRef();
            await BeforeBonusProcess(_stageHolder.CurrentStage.StageCancellationToken);
            awaiter.Release();
        }

        private Task BeforeBonusProcess(CancellationToken token)
        {
            var icons = _responseProvider.Current.FindIcons(_bonusConfig.BonusIconIds);
            // A single animation model covers every bonus icon found in the current response.
            var bonus = _bonusAnimationController.CreateAnimation(
                new[] { new Slot221CashIconAnimationModel(icons, 0, icons.Count) });
            // Matches panel items to the reels holding bonus icons: with bonus icons on reels 1
            // and 3, the items whose JackpotId is 1 or 3 are chosen, and their win actions run in
            // parallel.
            var wins = new ParallelInterval(_panel.Items
                .Where(i => icons.Select(j => j.Reel).Contains(i.JackpotId))
                .Select(item => item.GetWinAction())
            .ToArray());
            // The bonus animation and the panel wins start together on the frame pulse, and the
            // stage's cancellation token stops both.
            return _pulse.StartActionAsync(new ParallelInterval(bonus, wins), token);
        }
    }
}
