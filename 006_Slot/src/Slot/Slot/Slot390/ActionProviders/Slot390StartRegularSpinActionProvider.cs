/*
 * Prepares two pieces of a regular spin start: a mystery icon replacement sequence and a free spin
 * counter update. Replacement runs only when the replacer reports a replacement, the current and
 * previous responses satisfy the free spin mode condition, and free spins did not just end. It
 * cancels the token provider and replaces the icons. It then replays the fast win-line action
 * unless win lines were already played, and finally clears that flag. The counter update is also
 * limited to free spin mode, and it shows one less than the current free spin count.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot390.Mystery;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Providers;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Loggers;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot390.ActionProviders
{
    internal partial class Slot390StartRegularSpinActionProvider : ISlotActionProvider
    {
        private const int CancelAnimationDelay = 400;
        private const int ReplaceAnimationDelay = 400;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IGameConfig _gameConfig;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly ISlot390MysteryIconReplacer _iconReplacer;
        private readonly Slot384TokenProvider _tokenProvider;
        /// <summary>
        /// Flag shared with other code: when WinLineActionCompleted is true, the replacement skips
        /// the win-line replay, and the sequence always sets it back to false at the end.
        /// </summary>
        private readonly ISlot390WinLinesPlayedProvider _winLinesPlayedProvider;
        /// <summary>
        /// Supplies GetFastWinLineAction, the short win-line animation replayed after mystery icons
        /// are replaced.
        /// </summary>
        private readonly ISlot390WinLineCustomProvider _winLineCustomProvider;
        private readonly ICondition _wasFreeSpinEnd;
        private readonly IResponseCondition<SpinResponse> _freeSpinCondition;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISpinStopFooter _footer;
        private readonly ICondition _isBaseGame;
        private readonly ICondition _isFastSpinEnabled;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot390StartRegularSpinActionProvider(IMultiReelEngine multiReelEngine, IGameConfig gameConfig,
            IReelSoundModel soundModel,
            IMultiEngineReelsLinesObject linesObject,
            ISlot390MysteryIconReplacer iconReplacer, Slot384TokenProvider tokenProvider,
            ISlot390WinLineCustomProvider winLineCustomProvider,
            ISlot390WinLinesPlayedProvider winLinesPlayedProvider,
            IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider,
            ISpinStopFooter footer,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _multiReelEngine = multiReelEngine;
            _gameConfig = gameConfig;
            _soundModel = soundModel;
            _linesObject = linesObject;
            _iconReplacer = iconReplacer;
            _tokenProvider = tokenProvider;
            _winLineCustomProvider = winLineCustomProvider;
            _winLinesPlayedProvider = winLinesPlayedProvider;
            _responseProvider = responseProvider;
            _footer = footer;
            _fastSpinDataProvider = fastSpinDataProvider;
            // Conditions are looked up by key once: two keys come from Slot390Constants and two
            // are string literals that must match registered condition names.
            _wasFreeSpinEnd = conditionProvider.GetCondition<ICondition>(Slot390Constants.WasFreeSpinEnd);
            _freeSpinCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>(Slot390Constants.IsFreeSpinMode);
            _isBaseGame = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        private AbstractIntervalAction ReplaceIconsActions()
        {
            // These checks run when the method is called, not when the returned action plays.
            // Every skipped case returns EmptyIntervalAction, so the result can always be placed
            // in a series.
            if (!_iconReplacer.IsAnyReplacement() || !_freeSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) || _wasFreeSpinEnd.IsSatisfied())
            {
                return new EmptyIntervalAction();
            }

            // Order matters: the token is cancelled before icons change, and the win-line replay
            // follows the replacement. The flag reset runs last, so the next spin starts with it
            // false. Whether to replay is decided at build time from the flag's value then.
            return new SeriesAction(
                new FuncIntervalAction(_tokenProvider.Cancel),
                new FuncIntervalAction(_iconReplacer.ReplaceIcons),
                _winLinesPlayedProvider.WinLineActionCompleted ? new EmptyIntervalAction() : _winLineCustomProvider.GetFastWinLineAction(),
                new FuncIntervalAction(() => { _winLinesPlayedProvider.WinLineActionCompleted = false; }));
        }

        /// <summary>
        /// Uses the same free spin mode check as the replacement, but without the replacer or
        /// free-spin-end conditions.
        /// </summary>
        private AbstractIntervalAction UpdateFreeSpinCounter()
        {
            if (!_freeSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                return new EmptyIntervalAction();
            }

            // The response values are read when the action runs. For example, CurrentFreeSpins 5
            // with TotalFreeSpins 10 shows 4 of 10, along with the response's increasing
            // multiplier.
            return new FuncIntervalAction(() => 
                _footer.SetFreeSpinsCounter(_responseProvider.Current.CurrentFreeSpins - 1, _responseProvider.Current.TotalFreeSpins, _responseProvider.Current.IncreasingFreeSpinMultiplier)
            );
        }
    }
}
