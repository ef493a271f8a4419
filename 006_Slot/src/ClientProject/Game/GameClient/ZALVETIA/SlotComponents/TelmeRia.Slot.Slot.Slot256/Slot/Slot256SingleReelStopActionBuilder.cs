/*
 * Fills the stop sequence of one reel. The steps are an extra delay when the reel is anticipated,
 * the landing animation, the common anticipation, the stop on that reel's icons from the current
 * response, and then stopping all anticipations. The anticipation length is the special last-reel
 * duration only when the reel is the last one and its anticipated icons include one of the
 * configured anticipation icon ids; otherwise it is the standard anticipation duration.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot256.Config;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256SingleReelStopActionBuilder
    {
        private readonly Slot256Config                                  _config;
        private readonly IAnticipationProvider                          _anticipationProvider;
        private readonly IList<ILandingAnimator>                        _landingAnimators;
        private readonly IStageHolder                                   _stageHolder;
        private readonly IReelEngine                                    _reelEngine;
        private readonly IResponseProvider<SpinResponse>                _responseProvider;
        
        public Slot256SingleReelStopActionBuilder(Slot256Config config, IAnticipationProvider anticipationProvider, IList<ILandingAnimator> landingAnimators, IStageHolder stageHolder, IReelEngine reelEngine, IResponseProvider<SpinResponse> responseProvider)
        {
            _config               = config;
            _anticipationProvider = anticipationProvider;
            _landingAnimators     = landingAnimators;
            _stageHolder          = stageHolder;
            _reelEngine           = reelEngine;
            _responseProvider     = responseProvider;
        }

        public void BuildReelStopAction(SingleReelStopActionBuilder builder, int reelIndex, ISpinConfig spinConfig)
        {
            if (_anticipationProvider.HasAnticipation(reelIndex))
            {
                // The delay comes from the caller's spin config and is added only for anticipated
                // reels, so those reels stop later.
                builder.AddDelay(spinConfig.SpinStopDelay);
            }

            // For example, with 5 reels, reel 4 with a configured anticipation icon among its
            // anticipated icons gets LastReelSpecialAnticipationDuration. Reel 2 gets
            // AnticipationConfig.Duration whatever it anticipates.
            int anticipationDuration = IsLastReelAnticipatedWithSpecialIcons(reelIndex)
                ? _config.LastReelSpecialAnticipationDuration
                : _config.AnticipationConfig.Duration;

            builder.AddLandingAnimation(_landingAnimators, 0, 0)
                   .AddCommonAnticipation(_anticipationProvider, anticipationDuration, _stageHolder.CurrentStage.StageCancellationToken);

            builder.AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                   .AddStopAllAnticipations();
        }

        private bool IsLastReelAnticipatedWithSpecialIcons(int reelIndex)
        {
            // The && short-circuits, so the anticipation result is only fetched for the last reel.
            return _reelEngine.ReelConfig.ReelCount - 1 == reelIndex
                   && _anticipationProvider.GetAnticipationResult(reelIndex).AnticipatedIcons.HasIntersection(_config.AnticipationIconIds);
        }
    }
}
