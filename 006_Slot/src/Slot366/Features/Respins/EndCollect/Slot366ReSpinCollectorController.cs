/*
 * Collects the sticky scatter icons left at the end of respins into the footer win. It first
 * awards the communal jackpot, if the current spin response carries that feature, as a mega popup
 * and on the social jackpot panel. It then walks the icons reel by reel and adds each icon's price
 * once per multiplier step, raising the footer amount and queuing a jackpot popup whenever the
 * jackpot icons provider reports one for that step. Counting runs under a skippable token while
 * popups use the stage's token, so a skip stops the counting without cancelling popups. Every icon
 * then plays its collect-end animation together with one collect sound.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.EndCollect
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Shared.Popups.Jackpot;
    using Shared.Popups.Jackpot.Data;
    using Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
    using Shared.Slot.Components.SkippableToken;
    using Shared.Slot.Components.StickyIcons;
    using Shared.Slot.Footer.WinAmount;
    using Slot336.CashIcons;
    using Slots.Common.API.Model.Machine;
    using Slot364;

    using Features.Scatters;
    using Monosyne;

    using Scene;

    using Slots.Common.StagesBase;

    using Shared;

    using Monosyne.Scene.V3;


    using ReelsEngine.Core.GameEngine.BaseGame;


    using Slots.Common.Utils.Machines;

    using TelmeRia.Core.ReelNetAPI;

    using Monosyne;


    /// <summary>
    /// Holds only injected services and the lazily found sound, with nothing kept between
    /// collections, so each call reads everything from the response provider's current response.
    /// </summary>
    public class Slot366ReSpinCollectorController : ISlot336ChipsValueCollection, IDisposable
    {
        /// <summary>
        /// Duration passed to every footer amount update in this class; its unit is whatever
        /// SetAmountAsync takes.
        /// </summary>
        private const int WinAnimationDuration = 200;

        /// <summary>
        /// Popup index used for the communal jackpot popup, apart from the indices the jackpot
        /// icons provider returns for chip icons.
        /// </summary>
        private const int MegaJackpotId = 3;

        /// <summary>
        /// Id of the control node in the sound scene whose sound is played once, when all icons
        /// play their collect end together.
        /// </summary>
        private const string CollectSound = "sound_rsCollect";

        private readonly IFooterWinAmountController _winAmountController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStickyIconController _stickyIconsController;
        private readonly Slot366JackpotIconsProvider _jackpotIconsProvider;
        private readonly Slot364HighlightController _highlightController;
        private readonly SlotSkippableTokenProvider _slotSkippableTokenProvider;
        private readonly ISocialJackpotItemController _socialJackpotController;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Lazy so the sound scene is searched at the first play and not at construction; later
        /// plays reuse the node found then.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _collectSound;
        public string ReSpinType { get; }

        public Slot366ReSpinCollectorController(IResponseProvider<SpinResponse> responseProvider,
                                                IStickyIconController stickyIconsController,
                                                IFooterWinAmountController winAmountController,
                                                JackpotPopupDataQueue jackpotPopupDataQueue,
                                                IJackpotPopupProcessor jackpotPopupProcessor,
                                                string reSpinType,
                                                Slot366JackpotIconsProvider jackpotIconsProvider,
                                                Slot364HighlightController highlightController,
                                                SlotSkippableTokenProvider slotSkippableTokenProvider,
                                                IStageHolder stageHolder,
                                                ISlotSceneProvider slotSceneProvider,
                                                ISocialJackpotItemController socialJackpotController)
        {
            _responseProvider = responseProvider;
            _stickyIconsController = stickyIconsController;
            ReSpinType = reSpinType;
            _jackpotIconsProvider = jackpotIconsProvider;
            _highlightController = highlightController;
            _slotSkippableTokenProvider = slotSkippableTokenProvider;
            _stageHolder = stageHolder;
            _socialJackpotController = socialJackpotController;
            _winAmountController = winAmountController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupProcessor = jackpotPopupProcessor;
            _collectSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene
                                                                             .FindById<ControlNode>(CollectSound)
                                                                             .GetSound());
        }

        public async Task CollectChipValuesAsync(CancellationToken token)
        {
            // X then Y ordering means reel first, then line within the reel (GetIconIdByPosition
            // reads ViewReels[X][Y]), so counting and popups follow that order; the list is
            // materialised once and reused for the final highlight.
            var stickyIcons = _stickyIconsController
                             .GetIcons<Slot366ScatterUiControl>()
                             .OrderBy(point => point.CurrentPosition.X)
                             .ThenBy(point => point.CurrentPosition.Y)
                             .ToList();

            // The communal jackpot is awarded before any chip is counted and on the caller's
            // token, so skipping the count cannot cut it short.
            await TryAwardSocialJackpotAsync(token);

            // The skippable token lives only for the counting and is disposed before the final
            // highlight starts.
            using (var slotSkippableToken = _slotSkippableTokenProvider.GetSkippableToken())
            {
                var skippableToken = slotSkippableToken.Token;
                await CollectStickyIconsAsync(stickyIcons, skippableToken);
            }

            // Runs on the caller's token even after a skip, so every icon still plays its collect
            // end.
            await HighlightAllIconsAsync(stickyIcons, token);
        }

        private async Task CollectStickyIconsAsync(IEnumerable<Slot366ScatterUiControl> stickyIcons, CancellationToken token)
        {
            // A cancelled skippable token ends counting quietly: the exception is caught here and
            // CollectChipValuesAsync goes on to the highlight.
            try
            {
                // Running footer total; it starts at the floored communal jackpot win when
                // present, so chips add on top. Example: a win of 1000.7 gives 1000, then a chip
                // of price 50 with multiplier 2 shows 1050, then 1100.
                var currentWin = 0L;

                if (_responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
                {
                    var socialJackpot = _responseProvider.Current.GetSocialJackpotFeatures().First();

                    var jackpotWinCents = (long)Math.Floor(socialJackpot.JackpotWin);

                    currentWin += jackpotWinCents;

                    await _winAmountController.SetAmountAsync(currentWin, WinAnimationDuration, token);
                }

                foreach (var stickyIcon in stickyIcons)
                {
                    var position = stickyIcon.CurrentPosition;
                    var iconId = GetIconIdByPosition(position.X, position.Y);
                    var chipValue = stickyIcon.Model.Price;
                    // One step per multiplier unit; an icon with a multiplier of 0 or less adds
                    // nothing and plays nothing.
                    for (var i = 0; i < stickyIcon.Model.Multiplier; i++)
                    {
                        currentWin += chipValue;

                        // True only on the final step: with multiplier 3, i = 0, 1, 2 gives
                        // Multiplier - i = 3, 2, 1, so only i = 2 passes false to GetJackpotId.
                        var lastStep = stickyIcon.Model.Multiplier - i == 1;
                        var jackpotIndex = _jackpotIconsProvider.GetJackpotId(iconId, !lastStep);

                        // Highlight, icon animation and footer update start together, and the step
                        // waits for all three before any popup.
                        await Task.WhenAll(_highlightController.WinAsync(token),
                            stickyIcon.CollectEndAsync(token),
                            _winAmountController.SetAmountAsync(currentWin, WinAnimationDuration, token));

                        // -1 means no jackpot on this step; otherwise the popup carries the chip's
                        // price, and it is processed on the stage token so a skip does not cancel
                        // it.
                        if (jackpotIndex != -1)
                        {
                            var jackpotPopupDto = new JackpotPopupDto(jackpotIndex, 1, chipValue);
                            _jackpotPopupDataQueue.Put(jackpotPopupDto);

                            await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(_stageHolder.CurrentStage.StageCancellationToken);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Does nothing unless the response has the communal jackpot feature; otherwise the mega
        /// popup (id 3) is queued and shown before the social panel plays the same floored amount,
        /// both on the caller's token.
        /// </summary>
        private async Task TryAwardSocialJackpotAsync(CancellationToken token)
        {
            if (_responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
            {
                var socialJackpot = _responseProvider.Current.GetSocialJackpotFeatures().First();

                // Floor drops the fraction before the cast, e.g. 2500.9 becomes 2500;
                // CollectStickyIconsAsync floors the same value, so the footer starts at the
                // amount shown here.
                var jackpotWinAmount = (long)Math.Floor(socialJackpot.JackpotWin);

                var jackpotPopupDto = new JackpotPopupDto(MegaJackpotId, 1, jackpotWinAmount);
                _jackpotPopupDataQueue.Put(jackpotPopupDto);

                await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);
                await _socialJackpotController.PlayCurrentWinAsync(jackpotWinAmount, token);
            }
        }

        /// <summary>
        /// Select is lazy, so the CollectEndAsync calls start only when Task.WhenAll enumerates
        /// them, after the sound has started; with an empty list the sound still plays and the
        /// returned task is already complete.
        /// </summary>
        private Task HighlightAllIconsAsync(List<Slot366ScatterUiControl> stickyIcons, CancellationToken token)
        {
            var tasks = stickyIcons.Select(icon => icon.CollectEndAsync(token));

            _collectSound.Value.PlaySound();

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// reel is the icon's X and line its Y, read from the current response's view reels.
        /// </summary>
        private int GetIconIdByPosition(int reel, int line) => _responseProvider.Current.ViewReels[reel][line];

        /// <summary>
        /// Only the highlight controller is disposed; the other injected services are left to
        /// whoever supplied them.
        /// </summary>
        public void Dispose()
        {
            _highlightController?.Dispose();
        }
    }
}
