/*
 * Closes a free spins round by settling its win, then either leaves free spins mode in place or
 * returns the game to regular play. The first part always runs: it resets the footer win, dims
 * icons, removes walking icons, and waits for the prize wheel award plus a fixed delay. It then
 * announces the win and refreshed level data, credits coins, and clears shapes and sticky icons.
 * The "IsEndSuperFreeSpinsCurrentRound" condition, looked up in the constructor, decides whether
 * the teardown after that runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Services.Level;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
using TelmeRia.Slot.Slot.Slot379.Features.Background;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins;
using TelmeRia.Slot.Slot.Slot379.Features.LevelExperience;
using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
using TelmeRia.Slot.Slot.Slot382.Events;
using TelmeRia.Shared.Managers;
using Monosyne;
using TelmeRia.Shared.SharedServices;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Workers
{
    internal class Slot379FreeSpinsEndWorker : IWorker
    {
        /// <summary>
        /// Pause in milliseconds, passed to GameTimer.Wait, between the end of the prize wheel
        /// award and the win report.
        /// </summary>
        private const int DelayBeforeFsEnd = 1000;
        private readonly Slot379BackgroundController _backgroundController;
        private readonly Slot379FreeSpinShapeController _freeSpinShapeController;
        private readonly Slot379FreeSpinsEndController _freeSpinsEndController;
        private readonly Slot379StickyIconsProvider _stickyIconsProvider;
        private readonly Slot379SuperFreeSpinsRoundsCounterController _roundsCounterController;
        private readonly ICondition _isEndSuperFreeSpinsCurrentRound;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot379PrizeWheelController _prizeWheelController;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly IGameSession _gameSession;
        private readonly Slot305IconsDimmer _iconsDimmer;
        private readonly IWalkingIconsController _walkingIconsController;
        private readonly Slot379SocialJackpotItemWinAggregator _socialJackpotAnticipatorAggregator;
        private readonly ISpinStopFooter _footer;
        private readonly ISlotLevelService _slotLevelService;
        private readonly ISlotSharedDataStorage _sharedDataStorage;
        private readonly IJackpotPanelController _jackpotPanelController;
        private readonly GameFeatureManager _gameFeatureManager;

        public Slot379FreeSpinsEndWorker(Slot379FreeSpinShapeController freeSpinShapeController, 
            Slot379BackgroundController backgroundController, 
            Slot379FreeSpinsEndController freeSpinsEndController, 
            Slot379StickyIconsProvider slot379StickyIconsProvider, 
            Slot379SuperFreeSpinsRoundsCounterController roundsCounterController, 
            IConditionProvider conditionProvider, 
            IResponseProvider<SpinResponse> responseProvider, 
            IEventAggregator eventAggregator, Slot379PrizeWheelController prizeWheelController, 
            IFooterWinAmountController winAmountController, 
            IGameSession gameSession, 
            Slot305IconsDimmer iconsDimmer, 
            IWalkingIconsController walkingIconsController, 
            Slot379SocialJackpotItemWinAggregator socialJackpotAnticipatorAggregator, 
            ISpinStopFooter footer, 
            ISlotLevelService slotLevelService, 
            ISlotSharedDataStorage sharedDataStorage, 
            IJackpotPanelController jackpotPanelController, GameFeatureManager gameFeatureManager)
        {
            _freeSpinShapeController = freeSpinShapeController;
            _backgroundController = backgroundController;
            _freeSpinsEndController = freeSpinsEndController;
            _stickyIconsProvider = slot379StickyIconsProvider;
            _roundsCounterController = roundsCounterController;
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _prizeWheelController = prizeWheelController;
            _winAmountController = winAmountController;
            _gameSession = gameSession;
            _iconsDimmer = iconsDimmer;
            _walkingIconsController = walkingIconsController;
            _socialJackpotAnticipatorAggregator = socialJackpotAnticipatorAggregator;
            _footer = footer;
            _slotLevelService = slotLevelService;
            _sharedDataStorage = sharedDataStorage;
            _jackpotPanelController = jackpotPanelController;
            _gameFeatureManager = gameFeatureManager;
            _isEndSuperFreeSpinsCurrentRound = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            _winAmountController.Reset();
            _iconsDimmer.DimIcons();
            _walkingIconsController.RemoveIcons();
            // Coins are credited only after both the prize wheel award and the delay have
            // completed.
            await _prizeWheelController.AwardStopTask(token);
            await GameTimer.Wait(DelayBeforeFsEnd, token: token);

            // WinAmount is what gets credited to coins, while the Win event carries
            // CollapsingWinAmount and FreeSpinsAmount from the same response.
            var winAmount = _responseProvider.Current.WinAmount;
            _eventAggregator.SendMessageAsync(new Win(_responseProvider.Current.CollapsingWinAmount, _responseProvider.Current.FreeSpinsAmount));
            // Level info is fetched from the level service and published after the win event.
            var levelData = await _slotLevelService.GetLevelInfoAsync(token);
            _eventAggregator.SendMessageAsync(new Slot379UserLevelUpdateEvent(levelData));
            _gameSession.AddToCoinsFromSlot(winAmount);
            _freeSpinShapeController.ClearShapes();
            _stickyIconsProvider.ResetReelIcons();

            // When this condition holds, the method stops here and leaves the free spins
            // background, dimmed icons, round counter and stored average bet in place.
            if (_isEndSuperFreeSpinsCurrentRound.IsSatisfied())
                return;
            
            // The steps below restore regular play and run only after the non-winning combination
            // has been shown.
            await _freeSpinsEndController.ShowNonWinningCombinationAsync(token);
            _jackpotPanelController.Update();
            // Removing the key makes Slot379JackpotElementDataCalculator fall back to the bet
            // manager's feature value; the Slot382 event then carries the game feature manager's
            // total feature value.
            _sharedDataStorage.Clear("AverageBetSocialJackpot");
            _eventAggregator.SendMessageAsync(new Slot382AverageBetUpdateEvent(_gameFeatureManager.TotalFeatureValue));
            _backgroundController.ShowRegularBackground();
            // Only the Major and Grand anticipation controllers are disabled here.
            _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Major).Disable();
            _socialJackpotAnticipatorAggregator.GetAnticipationController(NamedJackpot.Grand).Disable();
            _roundsCounterController.Hide();
            _iconsDimmer.UndimIcons();
            // Icons dimmed at the start of this method are undimmed only on this path.
            _footer.ToIdleSpin();
        }
    }
}
