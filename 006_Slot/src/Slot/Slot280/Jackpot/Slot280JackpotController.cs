/*
 * Drives the jackpot part of a round: it fills the jackpot panel and gathers the per-jackpot
 * animation nodes when the init-game state is entered, and it watches the MEGA item's Won event.
 * ProcessJackpotsWinAsync finds the jackpot icons on the view reels of the engines used by a mode
 * and awards one jackpot per icon in screen order. It then awards MEGA if that item reported a win
 * during the round. Each award plays the win animation, then the default animation, then the
 * popup, then updates the total win and resets the item. Entering the stop state clears the MEGA
 * flag and refreshes the jackpot data, and Dispose removes every subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Config.Respin;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.SlotConfiguration;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.Jackpot
{
    internal class Slot280JackpotController : IDisposable
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot280RespinConfig _respinConfig;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IGameStateMachine<SpinResponse> _stm;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IJackpotDataProvider _jackpotDataProvider;
        private readonly Slot280SlotConfigurator _slotConfigurator;
        private readonly Slot280ViewReelsExtractor _viewReelsExtractor;
        private readonly IJackpotPanel<Slot253JackpotPanelItem> _jackpotPanel;
        private readonly IJackpotPopupController _jackpotPopupController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly ICondition _freeSpinsActiveCondition;


        /// <summary>
        /// The position in this list is used as the jackpot id in PlayJackpotAnimationAsync, so the
        /// order FindAllByPattern returns for jackpot_{0} from 0 must line up with the item ids.
        /// </summary>
        private readonly List<AbstractNode> _jackpotAnimations = new List<AbstractNode>();
        /// <summary>
        /// Set by the MEGA item's Won event and cleared each time the stop state is entered, so it
        /// only covers the current round.
        /// </summary>
        private bool _isMegaJackpotWin;
        /// <summary>
        /// Stays null until OnInitGame runs, which is why Dispose checks it before it unsubscribes.
        /// </summary>
        private IJackpotItem _megaJackpotItem;
        public Slot280JackpotController(
            IFramePulse framePulse,
            ISlot280RespinConfig respinConfig,
            ISlotSceneProvider sceneProvider,
            IGameStateMachine<SpinResponse> stm,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            IJackpotDataProvider jackpotDataProvider,
            Slot280SlotConfigurator slotConfigurator,
            Slot280ViewReelsExtractor viewReelsExtractor,
            IJackpotPanel<Slot253JackpotPanelItem> jackpotPanel,
            IJackpotPopupController jackpotPopupController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            ISlot280TotalWinAnimator totalWinAnimator)
        {
            _framePulse = framePulse;
            _respinConfig = respinConfig;
            _sceneProvider = sceneProvider;
            _stm = stm;
            _responseProvider = responseProvider;
            _jackpotDataProvider = jackpotDataProvider;
            _slotConfigurator = slotConfigurator;
            _viewReelsExtractor = viewReelsExtractor;
            _jackpotPanel = jackpotPanel;
            _jackpotPopupController = jackpotPopupController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _totalWinAnimator = totalWinAnimator;

            // These subscriptions last for the controller's lifetime, and Dispose removes them.
            _stm.GetInitGame().Entered += OnInitGame;
            _stm.GetStop().Entered += OnStop;

            // Read in ProcessJackpotsWinAsync to choose the starting amount for the running total
            // win.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");

        }
        
        private void OnInitGame() 
        {
            foreach (var item in new Slot253JackpotPanelBuilder(_jackpotDataProvider, _sceneProvider.SlotScene).Build())
            {
                _jackpotPanel.AddItem(item);
            }
            
            // This list is appended to and never cleared, so a second init-game entry would add a
            // second set of nodes after the first.
            List<ControlNode> animations = _sceneProvider.SlotScene.FindById<ContainerNode>("jackpot_panel").FindAllByPattern<ControlNode>("jackpot_{0}", 0);
            _jackpotAnimations.AddRange(animations);
            _megaJackpotItem = _jackpotDataProvider.GetJackpotItemByName(NamedJackpot.MEGA);
            _megaJackpotItem.Won += OnMegaJackpotWin;
        }

        private void OnStop()
        {
            _isMegaJackpotWin = false;

            // The flag reset comes first, so a Won event raised during this refresh still counts
            // for the coming round.
            _jackpotDataProvider.Update();
        }
        
        private void OnMegaJackpotWin(IJackpotItem item)
        {
            _isMegaJackpotWin = true;
        }
        
        private Task PlayJackpotAnimationAsync(int jackpotId, string state, CancellationToken token)
        {
            var animation = _jackpotAnimations[jackpotId].GetAnimation(state);
            return _framePulse.StartActionAsync(animation, token).WithCancellation(token);
        }

       
        public async Task ProcessJackpotsWinAsync(Slot280GameMode mode, JackpotIconsProvider iconsProvider, CancellationToken token)
        {
            IList<int> jackpotIconsIds = iconsProvider.JackpotIcons;

            // For each engine index of the mode, the code extracts that engine's view reels from
            // the current response and finds where the jackpot icons sit. It flattens the results
            // and sorts them by drawable index so that prizes are awarded in screen order across
            // all engines.
            List<IconIndex> viewIconJackpotIndexes = _slotConfigurator
                .GetEngineIndexesByMode(mode)
                .Select(x => _viewReelsExtractor.ExtractViewReelsForEngine(_responseProvider.Current, x))
                .Select(x => x.Find(jackpotIconsIds))
                .SelectMany(x => x)
                .OrderBy(x => x.DrawableIndex)
                .ToList();

            // The running total starts from the previous response's FreeSpinsAmount while free
            // spins are active, and from 0 otherwise. For example, with 500 from free spins and
            // jackpots of 100 and 200, the total win shows 600 and then 800.
            var winAmount = _freeSpinsActiveCondition.IsSatisfied()
                ? _responseProvider.Previous.FreeSpinsAmount
                : 0;

            foreach (IconIndex iconIndex in viewIconJackpotIndexes)
            {
                // The drawable position alone decides which jackpot the icon awards.
                int jackpotId = iconsProvider.GetJackpotId(iconIndex.DrawableIndex);
                long prizeAmount = await ProcessJackpotAsync(jackpotId, winAmount, token);
                winAmount += prizeAmount;
            }

            // MEGA is awarded last, on top of the total built by the icon-based jackpots.
            if (_isMegaJackpotWin)
            {
                long prizeAmount = await ProcessJackpotAsync(_megaJackpotItem.Id, winAmount, token);
                winAmount += prizeAmount;
            }

            // One delay after all awards, taken from the respin config, before control returns.
            await GameTimer.Wait(_respinConfig.RespinWinboxUpdateDelay, _framePulse, token);
        }

        /// <summary>
        /// The prize is read before the animations and before Recalculate, so the returned value is
        /// the amount shown in the popup, not the amount after the reset.
        /// </summary>
        private async Task<long> ProcessJackpotAsync(int jackpotId, double winAmount, CancellationToken token)
        {
            IJackpotItem item = _jackpotDataProvider.GetJackpotItemById(jackpotId);
            long itemWinAmount = item.WinAmount;

            await PlayJackpotAnimationAsync(jackpotId, "win", token);
            await PlayJackpotAnimationAsync(jackpotId, "default", token);
            await ShowJackpotPopupAsync(itemWinAmount, jackpotId, token);

            // The total shown is the amount passed in plus this prize; the caller adds the
            // returned prize to its own sum to keep the next call in step.
            _totalWinAnimator.UpdateTotalWin(winAmount + itemWinAmount);
            // Rebuilds the item with its own multiplier and total bet and 0 as the second argument
            // once the prize has been shown.
            item.Recalculate(item.Multiplier, 0, item.TotalBet);

            return itemWinAmount;
        }

        /// <summary>
        /// Awards a single jackpot by id, starting from a total of 0, so the total win shows just
        /// this prize. It then waits the same winbox delay as the multi-jackpot path.
        /// </summary>
        public async Task<long> ProcessJackpotWinAsync(int jackpotId, CancellationToken token)
        {
            long prizeAmount = await ProcessJackpotAsync(jackpotId, 0, token);

            await GameTimer.Wait(_respinConfig.RespinWinboxUpdateDelay, _framePulse, token);

            return prizeAmount;
        }

        private Task ShowJackpotPopupAsync(long winAmount, int jackpotId, CancellationToken token)
        {
            // The data is queued before ShowPopupAsync so the popup controller has an entry to
            // display.
            _jackpotPopupDataQueue.Put(new JackpotPopupDto(jackpotId, 1, winAmount));
            return _jackpotPopupController.ShowPopupAsync(token);
        }
        
        public void Dispose()
        {
            _stm.GetInitGame().Entered -= OnInitGame;
            _stm.GetStop().Entered -= OnStop;
            
            if (_megaJackpotItem != null)
            {
                _megaJackpotItem.Won -= OnMegaJackpotWin;
            }
        }
    }
}
