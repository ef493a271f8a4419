/*
 * Builds the reel-stop action for a Slot383 spin with SlotStopActionBuilder. The sequence depends
 * on whether the fast-spin feature is on, and every reel lands on the current response's view
 * reels. In normal mode, the pre-cog action runs first, and each reel then gets anticipation
 * cleanup, landing animations, and pauses that a stop press skips. Outside autospins, the stop
 * sound is faded at the end.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.FastStop;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot383.GoodFortune;

namespace TelmeRia.Slot.Slot.Slot383.Actions;

public class Slot383RegularStopActionProvider : ISlotActionProvider
{
    private readonly IReelEngine _reelEngine;
    private readonly ISlotStopPressedProvider _stopPressedProvider;
    private readonly ISlotStateProvider _slotStateProvider;
    private readonly IReelSoundModel _reelSoundModel;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly IList<ILandingAnimator> _landingAnimators;
    private readonly FastSpinDataProvider _fastSpinDataProvider;
    private readonly Slot383PreCogController _preCogController;

    public Slot383RegularStopActionProvider(
        IReelEngine reelEngine,
        ISlotStopPressedProvider stopPressedProvider,
        ISlotStateProvider slotStateProvider,
        IReelSoundModel reelSoundModel,
        IResponseProvider<SpinResponse> responseProvider,
        IList<ILandingAnimator> landingAnimators,
        FastSpinDataProvider fastSpinDataProvider,
        Slot383PreCogController preCogController)
    {
        _reelEngine = reelEngine;
        _stopPressedProvider = stopPressedProvider;
        _slotStateProvider = slotStateProvider;
        _reelSoundModel = reelSoundModel;
        _responseProvider = responseProvider;
        _landingAnimators = landingAnimators;
        _fastSpinDataProvider = fastSpinDataProvider;
        _preCogController = preCogController;
    }

    public Monosyne.Actions.Interval.AbstractIntervalAction GetAction()
    {
        // The fast-spin branch stops each reel with only the stop sound and a final wait for the
        // whole slot. It has no pre-cog step, landing animation or delay.
        SlotStopActionBuilder stopBuilder = _fastSpinDataProvider.IsFastSpinFeatureEnabled
            ? new SlotStopActionBuilder(_reelEngine, _reelSoundModel)
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) => rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                )
                .AddWaitSlotStop()
            : new SlotStopActionBuilder(_reelEngine, _reelSoundModel)
                .AddCustom(_preCogController.GetAction())
                .AddReelStopSound()
                .AddReelStopAction(
                    (rb, reelIndex) =>
                        rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                            .AddStopAllAnticipations()
                            .AddLandingAnimation(_landingAnimators)
                            .AddDelayIf(300, () => !_stopPressedProvider.HasStopPressed)
                            .AddWaitReelStopIf(() => reelIndex + 1 < _reelEngine.ReelConfig.ReelCount &&
                                                     !_stopPressedProvider.HasStopPressed)
                )
                .AddWaitSlotStop();

        // The stop-sound fade is added only outside autospins.
        if (!_slotStateProvider.IsAutospins)
        {
            stopBuilder.AddFadeSlotStopSound();
        }

        return stopBuilder.Build();
    }
}
