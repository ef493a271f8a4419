/*
 * Runs the jackpot bonus triggered by a feature icon during re-spins. The async path adds a
 * PrizePick3x3 external bonus game to the current response and awaits the launch controller. Then,
 * if a jackpot message exists for the icon's cell, it sets the message's flat position, animates
 * the jackpot icon, opens the jackpot popup and returns the footer to busy-spin. On completion the
 * external bonus games are cleared from the response. The sync Process override replaces the base
 * flow and chooses one restore branch by named conditions.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Character;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons.Popups;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.ExternalBonusGame;
using Slots.Common.BlockingAction;
using Slots.Common.ExternalBonus;
using TelmeRia.Shared.Popups;


namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers
{
    internal class Slot290JackpotBonusFeatureController : Slot290FeatureControllerBase
    {
        private readonly Slot290JackpotOnGameFieldProvider _jackpotOnGameFieldProvider;
        private readonly ISlot290JackpotIconProcessor _jackpotIconProcessor;
        private readonly Slot290FeatureIconLandingProcessor _featureIconAnticipator;
        private readonly ISlot290StickyIconProcessor _stickyIconProcessor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IMachineOpenPopupManager _popupManager;
        private readonly IExternalBonusGameMachineLaunchController _bonusLaunchController;
        private readonly Slot290StickyIconConfig _stickyIconConfig;
        /// <summary>
        /// These three conditions are looked up by name once, in the constructor.
        /// </summary>
        private ICondition _bonusSkipedCondition;
        private ICondition _bonusRecoveryCondition;

        /// <summary>
        /// Unlike the other two, this condition is evaluated against the feature data passed to
        /// Process.
        /// </summary>
        private ICondition<Slot290IconFeatureDto> _bonusStoredCondition;


        public Slot290JackpotBonusFeatureController(Slot290CharacterStateHolder characterStateHolder,
            Slot290JackpotOnGameFieldProvider jackpotOnGameFieldProvider,
            Slot290FeatureIconLandingProcessor featureIconAnticipator,
            ISlot290StickyIconProcessor stickyIconProcessor,
            ISlot290JackpotIconProcessor jackpotIconProcessor,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            ISpinStopFooter spinStopFooter,
            IExternalBonusGameMachineLaunchController bonusLaunchController,
            ISlot290FeatureIconProcessor iconTriggerProcessor,
            IMachineOpenPopupManager popupManager,
            Slot290StickyIconConfig stickyIconConfig,
            string featureType)
            : base(characterStateHolder, iconTriggerProcessor, featureType)
        {
            _jackpotOnGameFieldProvider = jackpotOnGameFieldProvider;
            _jackpotIconProcessor = jackpotIconProcessor;
            _featureIconAnticipator = featureIconAnticipator;
            _stickyIconProcessor = stickyIconProcessor;
            _responseProvider = responseProvider;
            _spinStopFooter = spinStopFooter;
            _bonusLaunchController = bonusLaunchController;
            _popupManager = popupManager;
            _stickyIconConfig = stickyIconConfig;
            
            _bonusSkipedCondition = conditionProvider.GetCondition<ICondition>(
                "IsJackpotBonusSkippedRecovery");
            _bonusRecoveryCondition = conditionProvider.GetCondition<ICondition>(
                "IsJackpotBonusRecovery");
            _bonusStoredCondition = conditionProvider.GetGenericCondition<Slot290IconFeatureDto>(
                "IsJackpotBonusStored");
        }

        protected override async Task ProcessFeatureAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            // The bonus game is on the response while ProcessBonusAsync runs and is removed at the
            // end of this method.
            _responseProvider.Current.AddExternalBonusGame(ExternalBonusGameType.PrizePick3x3);
            await _bonusLaunchController.ProcessBonusAsync(token);
            // Null when no jackpot message matches the cell; then only the cleanup at the end
            // runs.
            var jackpot = _jackpotOnGameFieldProvider.GetJackpotMessageByPosition(data.IconPosition);

            if (jackpot != null)
            {
                // The flat index is row * ViewReels.Count + column; with 5 reels, cell (3, 2)
                // gives 2 * 5 + 3 = 13.
                jackpot.Position = data.IconPosition.Y * _responseProvider.Current.ViewReels.Count + data.IconPosition.X;
                await _jackpotIconProcessor.ProcessIconAsync(data.IconPosition, jackpot, token);
                
                var popupDto = new Slot290JackpotPopupDto
                {
                    JackpotId = jackpot.Id,
                    WinAmount = (long)jackpot.Reward,
                };

                // The footer switches to busy-spin only after this awaited popup completes.
                await _popupManager.OpenPopupAsync<Slot290JackpotPopupController, 
                    Slot290JackpotPopupDto, Monosyne.Unit>(popupDto, token, BlockingActionCommandType.Double);
                _spinStopFooter.ToBusySpin();
            }

            _responseProvider.Current.RemoveAllExternalBonusGames();
        }

        /// <summary>
        /// Left empty: the Process override below never calls the base flow, so nothing reaches
        /// this method.
        /// </summary>
        protected override void ProcessFeature(Slot290IconFeatureDto data)
        {
        }

        /// <summary>
        /// Branches are tried in this order: stored, skipped, recovery. At most one runs, and if
        /// none holds nothing happens. This path skips the feature icon processor that the base
        /// Process calls.
        /// </summary>
        public override void Process(Slot290IconFeatureDto data)
        {
            if (_bonusStoredCondition.IsSatisfied(data))
            {
                var jackpot = _jackpotOnGameFieldProvider.GetJackpotMessageByPosition(data.IconPosition);
                _jackpotIconProcessor.ProcessIcon(data.IconPosition, jackpot);
            }
            else
            {
                if (_bonusSkipedCondition.IsSatisfied())
                {
                    // Copies the symbol at reel 0, row 0 into the icon's cell of the current view.
                    var value = _responseProvider.Current.ViewReels[0][0];
                    _responseProvider.Current.ViewReels[data.IconPosition.X][data.IconPosition.Y] = value;

                    // The returned task is not awaited and gets no cancellation token, so Process
                    // returns while it may still be running.
                    _stickyIconProcessor.ProcessIconAsync(data.IconPosition, CancellationToken.None);
                }
                else
                {
                    if (_bonusRecoveryCondition.IsSatisfied())
                    {
                        // Passes column then row.
                        _featureIconAnticipator.LandIcon(data.IconPosition.X, data.IconPosition.Y);
                    }
                }
            }
        }
    }
}
