/*
 * Base of each slot's re-spin controller in machine 280. It stores the pulse, footer, win
 * animator, reel copier, mode holders, response providers, end popup, action provider, jackpot,
 * music and slot state dependencies in protected read-only fields for subclasses, and leaves the
 * whole re-spin flow abstract. Its only logic is IsModeSupported, which rests entirely on the
 * subclass's GetRespinModes. The base class itself reads none of its fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.Jackpot;
using TelmeRia.Slot.Slot.Slot280.Music;
using TelmeRia.Slot.Slot.Slot280.ReelCopier;
using TelmeRia.Slot.Slot.Slot280.SelectGame;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes.ModeHolders;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.Controller
{
    /// <summary>
    /// Re-spins of one slot of the machine: holds what every slot's re-spins use; a slot says which re-spin modes are its own.
    /// </summary>
    internal abstract class Slot280ReSpinsControllerBase : ISlot280ReSpinsSlotController
    {
        protected readonly IFramePulse _framePulse;
        protected readonly ISpinStopFooter _footer;
        protected readonly ISlot280TotalWinAnimator _totalWinAnimator;
        protected readonly Slot280ReelCopier _reelCopier;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly ISlot280SlotSwitcherController _switcher;
        /// <summary>
        /// The base game, free spins and re-spins mode holders are kept side by side; each subclass
        /// chooses which of them it uses.
        /// </summary>
        protected readonly Slot280BaseGameModeHolder _baseGameModeHolder;
        protected readonly Slot280FreeSpinsModeHolder _freeSpinsModeHolder;
        protected readonly Slot280ReSpinsModeHolder _reSpinsModeHolder;
        protected readonly Slot280SelectGameController _selectGameController;
        /// <summary>
        /// Spin responses and the start game response come from separate providers, so a subclass
        /// can read either one independently.
        /// </summary>
        protected readonly IResponseProvider<SpinResponse> _responseProvider;
        protected readonly IStartGameResponseProvider _startGameResponseProvider;
        protected readonly IReSpinsEndPopupController _endPopupController;
        protected readonly Slot280ReSpinsActionProvider _actionProvider;
        protected readonly Slot280JackpotController _jackpotController;
        protected readonly Slot280GameMusicController _musicController;
        protected readonly ISlotStateProvider _slotStateProvider;

        /// <summary>
        /// Each argument is stored unchanged with no checks; a null is kept as it is and only shows
        /// up when a subclass uses that field.
        /// </summary>
        protected Slot280ReSpinsControllerBase(IFramePulse framePulse, ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator, Slot280ReelCopier reelCopier, IEventAggregator eventAggregator,
            ISlot280SlotSwitcherController switcher, Slot280BaseGameModeHolder baseGameModeHolder,
            Slot280FreeSpinsModeHolder freeSpinsModeHolder, Slot280ReSpinsModeHolder reSpinsModeHolder,
            Slot280SelectGameController selectGameController,
            IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider,
            IReSpinsEndPopupController endPopupController, Slot280ReSpinsActionProvider actionProvider,
            Slot280JackpotController jackpotController, Slot280GameMusicController musicController, ISlotStateProvider slotStateProvider)
        {
            _framePulse = framePulse;
            _footer = footer;
            _totalWinAnimator = totalWinAnimator;
            _reelCopier = reelCopier;
            _eventAggregator = eventAggregator;
            _switcher = switcher;
            _baseGameModeHolder = baseGameModeHolder;
            _freeSpinsModeHolder = freeSpinsModeHolder;
            _reSpinsModeHolder = reSpinsModeHolder;
            _selectGameController = selectGameController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _endPopupController = endPopupController;
            _actionProvider = actionProvider;
            _jackpotController = jackpotController;
            _musicController = musicController;
            _slotStateProvider = slotStateProvider;
        }

        /// <summary>
        /// Called anew on every IsModeSupported check, so a result that changes over time also
        /// changes the answer.
        /// </summary>
        protected abstract IEnumerable<Slot280GameMode> GetRespinModes();

        public bool IsModeSupported(Slot280GameMode mode)
        {
            // An empty sequence means that no mode is supported; for example, if the modes are [A,
            // B], then only A and B return true.
            return GetRespinModes().Contains(mode);
        }

        /// <summary>
        /// Every stage takes a token and returns a task so the caller can await it and cancel it.
        /// The base gives no default body, so each concrete controller must supply all six stages.
        /// </summary>
        public abstract Task BeginAsync(CancellationToken token);
        public abstract Task RecoveryAsync(CancellationToken token);
        public abstract Task PreProcessAsync(CancellationToken token);
        public abstract Task ProcessAsync(CancellationToken token);
        public abstract Task RetriggerAsync(CancellationToken token);
        public abstract Task EndAsync(CancellationToken token);
    }
}
