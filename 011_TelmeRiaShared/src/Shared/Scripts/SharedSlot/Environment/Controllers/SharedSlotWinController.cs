/*
 * Drives the win text in the shared slot's footer from machine events delivered through the SDK
 * wrapper. Once the machine reports it is initialized, the controller subscribes to spin, reward
 * and reel-feature events. A spin start resets the per-spin cancellation and shows either the
 * running free-spin total or the good-luck text. Reward events add to _currentWinAmount and
 * animate the label toward the new total. Feature start or restore events set the accumulated win
 * directly, and a feature finish clears the total. Every handler shares _currentWinAmount, and
 * each new spin cancels reward animations still running from the previous one.
 */
using TelmeRia.Shared.SharedSlot.Environment.Footer;
using TelmeRia.Shared.SharedSlot.Sdk;
using TelmeRia.Shared.SharedSlot.Sdk.Dto;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Slots.Common;
using Slots.Common.Controllers;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.SharedSlot.Environment.Controllers
{
    public class SharedSlotWinController : ControllerBase
    {
        private readonly SharedSlotSdkWrapper _sharedSlotSdkWrapper;
        private readonly SharedSlotSpinStateProvider _spinStateProvider;
        private readonly SharedSlotBottomPanelController _footer;
        private readonly IFramePulse _framePulse;
        private readonly AbstractTextRendererNode _winTextNode;
        
        /// <summary>
        /// Cancelled and replaced at initialization and at each spin start. Reward animations link
        /// to it, so they stop when the next spin begins.
        /// </summary>
        private CancellationTokenSource _spinCancellation = new CancellationTokenSource();
        /// <summary>
        /// Running win total: SetWin sets it, AddWinAsync adds to it, and GoodLuck and
        /// REELS_FEATURE_FINISHED set it to 0.
        /// </summary>
        private long _currentWinAmount;
        
        private const string GoodLuckText = "Good  Luck  !";
        /// <summary>
        /// Passed as the duration of every reward animation.
        /// </summary>
        private const int AddWinAnimDuration = 300;

        public SharedSlotWinController(
            SharedSlotSdkWrapper sharedSlotSdkWrapper, 
            SharedSlotSpinStateProvider spinStateProvider, 
            SharedSlotBottomPanelController footer,
            IFramePulse framePulse)
        {
            _sharedSlotSdkWrapper = sharedSlotSdkWrapper;
            _spinStateProvider = spinStateProvider;
            _footer = footer;
            _framePulse = framePulse;
            
            // Read once from the footer. SetWin and GoodLuck skip the text update when it is null.
            _winTextNode = _footer.WinText;
            // Event subscriptions are made only after this event fires. OnDispose removes this
            // handler.
            _sharedSlotSdkWrapper.MachineInitialized += OnMachineInitialized;
        }

        protected override Task OnInitializeAsync()
        {
            // Cancels and replaces the field's initial source, so reward animations start from a
            // fresh token.
            ResetSpinCancellationToken();
            GoodLuck();
            
            return Task.CompletedTask;
        }

        private void OnMachineInitialized()
        {
            Subscribe();
        }

        /// <summary>
        /// Registers six MACHINE event handlers, each deserializing its JSON payload with
        /// Newtonsoft.Json into the matching DTO.
        /// </summary>
        private void Subscribe()
        {
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REELS_STARTED", OnSpinStarted, false);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REWARD_CYCLE_STARTED", async jsonData =>
            {
                // The linked source ends the animation when either DisposeToken or the current
                // spin's token is cancelled. The using disposes it once the await finishes.
                using var linkedCancellation = GetLinkedSpinCancellationTokenSource();

                var spinRewardCycleStarted = JsonConvert.DeserializeObject<SpinRewardCycleStartedDto>(jsonData);
                // Adds to the running total. For example, a baseWin of 100 followed by a reward of
                // 50 animates to 100 and then to 150.
                await AddWinAsync(spinRewardCycleStarted.baseWin, AddWinAnimDuration, linkedCancellation.Token);
            }, false);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "SPIN_REWARD_REWARD_ANIMATION", async jsonData =>
            {
                using var linkedCancellation = GetLinkedSpinCancellationTokenSource();

                var spinRewardAnimation = JsonConvert.DeserializeObject<SpinRewardAnimationDto>(jsonData);
                await AddWinAsync(spinRewardAnimation.reward, AddWinAnimDuration, linkedCancellation.Token);
            }, false);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_STARTED", jsonData =>
            {
                var reelsFeatureStarted = JsonConvert.DeserializeObject<SharedSlotReelsFeatureStartedModel>(jsonData);
                // Only free-spin or respin features set the label to the accumulated win. Other
                // features leave it unchanged, and STARTED and RESTORED are handled alike.
                if (reelsFeatureStarted.IsFreeSpinsOrRespins())
                {
                    OnFreeSpinsRestored(reelsFeatureStarted.AccumulatedWin);
                }
            }, false);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_RESTORED", jsonData =>
            {
                var reelsFeatureStarted = JsonConvert.DeserializeObject<SharedSlotReelsFeatureStartedModel>(jsonData);
                if (reelsFeatureStarted.IsFreeSpinsOrRespins())
                {
                    OnFreeSpinsRestored(reelsFeatureStarted.AccumulatedWin);
                }
            }, false);
            _sharedSlotSdkWrapper.Subscribe("MACHINE", "REELS_FEATURE_FINISHED", 
                (jsonData) =>
                {
                    // Only the total is cleared. The label keeps its text until the next spin
                    // start or win update.
                    _currentWinAmount = 0;
                }, false);
        }

        private void ResetSpinCancellationToken()
        {
            if (_spinCancellation != null)
            {
                // Cancelling before Dispose stops any animation still linked to the old token.
                _spinCancellation.Cancel();
                _spinCancellation.Dispose();
            }

            _spinCancellation = new CancellationTokenSource();
        }

        private CancellationTokenSource GetLinkedSpinCancellationTokenSource()
        {
            return CancellationTokenSource.CreateLinkedTokenSource(
                DisposeToken,
                _spinCancellation.Token
            );
        }

        private void OnFreeSpinsRestored(long value)
        {
            SetWin(value);
        }

        private void OnSpinStarted(string jsonData)
        {
            ResetSpinCancellationToken();
            
            // During free spins the label keeps showing the total carried from earlier spins.
            // Otherwise GoodLuck sets the total to 0 and shows the good-luck text.
            if (_spinStateProvider.IsFreeSpins)
            {
                SetWin(_currentWinAmount);
            }
            else
            {
                GoodLuck();
            }
        }

        private void SetWin(long win)
        {
            _currentWinAmount = win;
            if (_winTextNode != null)
            {
                // Zero or negative amounts empty the label instead of showing 0. Positive amounts
                // are formatted by ToCommaSeparatedString.
                _winTextNode.TextRenderer.Text = win > 0 ? win.ToCommaSeparatedString() : "";
            }
        }

        private void GoodLuck()
        {
            _currentWinAmount = 0;
            if (_winTextNode != null)
            {
                _winTextNode.TextRenderer.Text = GoodLuckText;
            }
        }

        private async Task AddWinAsync(long winAmount, int animDuration, CancellationToken token)
        {
            // The amount is added before the cancellation check, so a reward arriving after the
            // next spin began still counts. With a total of 100, a cancelled reward of 50 leaves
            // the total at 150 and the label unchanged.
            _currentWinAmount += winAmount;
            if (token.IsCancellationRequested)
            {
                return;
            }

            // A total of 0 skips the animation, and SetWin leaves the label empty.
            if (_currentWinAmount == 0)
            {
                SetWin(_currentWinAmount);
                return;
            }

            try
            {
                // The animation targets the new total, and SetWin writes the exact text only after
                // it completes. If no animation is returned, the label is not updated at all.
                var animation = _winTextNode.GetAnimateTextLabelDigitActionV3(_currentWinAmount, animDuration);
                if (animation != null)
                {
                    // If this ends in OperationCanceledException, the catch below skips SetWin,
                    // though the total already includes the amount.
                    await _framePulse.StartActionSafeAsync(animation, token);
                    SetWin(_currentWinAmount);
                }
            }
            catch (OperationCanceledException)
            {
                // do nothing
            }
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            // Removes the MachineInitialized handler added in the constructor.
            _sharedSlotSdkWrapper.MachineInitialized -= OnMachineInitialized;
        }
    }
}
