/*
 * Runs one bonus reel, identified by its Tag and numeric reel id, through its spin and its win
 * handling. SpinBonusReelAsync checks the tag's active condition, plays the re-spin win animation,
 * then sets the reel UI to its win state and awaits the reel stop while mega jackpot anticipation
 * is enabled. ProcessWinAsync hands the tag to the first priority-ordered end-of-win processor
 * that reports itself compatible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels.EndWinProcess;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Win;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    internal class Slot356BonusReelControllerFacade
    {
        private const int DefaultMultiplier = 1;

        public string Tag { get; }

        private readonly int _reelId;
        private readonly ISlot356DoubleRsWinDataProvider _winDataProvider;

        private readonly Slot356BonusReelUiController _bonusReelUiController;
        private readonly Actions.Bonus.Slot356DoubleRsBonusReelStopActionController _bonusReelStopActionController;
        private readonly ISlot356ReSpinsWinAnimationController _winAnimationController;

        private readonly List<ISlot356EndDoubleRsWinProcessor> _rsWinProcessors;
        private readonly ISocialJackpotItemAnticipationController _megaJackpotAnticipator;

        public Slot356BonusReelControllerFacade(string tag, int reelId, ISlot356DoubleRsWinDataProvider winDataProvider,
                                          Slot356BonusReelUiController bonusReelUiController,
                                          Actions.Bonus.Slot356DoubleRsBonusReelStopActionController bonusReelStopActionController,
                                          ISlot356ReSpinsWinAnimationController winAnimationController,
                                          IEnumerable<ISlot356EndDoubleRsWinProcessor> rsWinProcessors,
                                          ISocialJackpotItemAnticipationController megaJackpotAnticipator)
        {
            Tag = tag;
            _reelId = reelId;
            _winDataProvider = winDataProvider;
            _bonusReelUiController = bonusReelUiController;
            _bonusReelStopActionController = bonusReelStopActionController;
            _winAnimationController = winAnimationController;
            _megaJackpotAnticipator = megaJackpotAnticipator;
            // Processors are sorted by ascending Priority once here, so ProcessWinAsync tries the
            // lowest Priority value first. OrderBy is stable, so processors with equal priorities
            // keep their injected order.
            _rsWinProcessors = rsWinProcessors.OrderBy(p => p.Priority).ToList();
        }

        public bool IsBonusReelActive()
        {
            return _winDataProvider.BonusReelActiveConditionByTag[Tag].IsSatisfied();
        }

        public async System.Threading.Tasks.Task SpinBonusReelAsync(CancellationToken token)
        {
            // An inactive reel returns at once, before the win animation, so callers can invoke
            // this for either tag without checking first.
            if (!_winDataProvider.BonusReelActiveConditionByTag[Tag].IsSatisfied())
                return;

            await _winAnimationController.ShowWinAnimationAsync(token).WithCancellation(token);
            // Anticipation is enabled only after the win animation finishes. The finally block
            // disables it again even if the stop is cancelled or throws.
            _megaJackpotAnticipator.Enable();
            try
            {

                _bonusReelUiController.Win();
                // The stop controller takes the reel id as a string key.
                await _bonusReelStopActionController.StopAsync(_reelId.ToString(), token);
            
            }
            finally
            {
                _megaJackpotAnticipator.Disable();
            }
        }

        public System.Threading.Tasks.Task ProcessWinAsync(CancellationToken token)
        {
            // With no compatible processor an already completed task is returned, so a tag that no
            // processor handles gets no win step rather than an error.
            var processor = _rsWinProcessors.FirstOrDefault(p => p.IsCompatible(Tag));

            if (processor != null)
                return processor.WinProcessAsync(Tag, token);

            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
