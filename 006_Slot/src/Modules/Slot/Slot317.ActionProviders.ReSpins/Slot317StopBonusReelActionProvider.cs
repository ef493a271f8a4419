/*
 * Stops the bonus reel on the symbols of the current spin response. The bonus engine's part of the
 * full view reels is cut out through its ReelMapping. Each reel then speeds up to the fast spin
 * speed, keeps it, returns to the slow spin speed and finally stops on its symbols. The builder
 * waits for each reel to halt.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.ReSpins;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins
{
    internal class Slot317StopBonusReelActionProvider : ISlotActionProvider
    {
        private readonly IReelSoundModel _reelSoundModel;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot317BonusReelEngineProvider _bonusReelEngineProvider;

        public Slot317StopBonusReelActionProvider(IReelSoundModel reelSoundModel, IResponseProvider<SpinResponse> responseProvider, Slot317BonusReelEngineProvider bonusReelEngineProvider)
        {
            _reelSoundModel = reelSoundModel;
            _responseProvider = responseProvider;
            _bonusReelEngineProvider = bonusReelEngineProvider;
        }

        /// <summary>
        /// The response is read when GetAction is called. viewReels is indexed by the bonus
        /// engine's own reel index, so the mapping must yield one entry per bonus reel.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            var viewReels = _bonusReelEngineProvider.ReelMapping.ExtractSubViewReels(_responseProvider.Current.ViewReels);
            // The per-reel delays total 2 × AccelerationDuration + ContinueDuration before
            // AddReelStop. For example, an AccelerationDuration of 0.2 and a ContinueDuration of 1
            // give a first wait of 1.2, covering the ramp up and 1 at full speed. A further 0.2
            // follows for the ramp down, so 1.4 passes in all.
            return new SlotStopActionBuilder(
                    _bonusReelEngineProvider.ReelEngine,
                    _reelSoundModel, BuildType.WinLines
                ).AddReelStopAction((sb, reelIndex) => sb
                    .ChangeVelocity(GetFastVelocity(), _bonusReelEngineProvider.FastSpinConfig.AccelerationDuration)
                    .AddDelay(
                        _bonusReelEngineProvider.FastSpinConfig.AccelerationDuration +
                        _bonusReelEngineProvider.FastSpinConfig.ContinueDuration)
                    .ChangeVelocity(GetSlowVelocity(), _bonusReelEngineProvider.FastSpinConfig.AccelerationDuration)
                    .AddDelay(_bonusReelEngineProvider.FastSpinConfig.AccelerationDuration)
                    .AddReelStop(viewReels[reelIndex])
                    .AddWaitReelStop(), BuildType.Regular)
                .Build();
        }

        /// <summary>
        /// The velocity is purely vertical: X is 0 and Y is SpinSpeed converted to float for
        /// Vector2D.
        /// </summary>
        private Vector2D GetSlowVelocity()
        {
            return new Vector2D(0, (float)_bonusReelEngineProvider.SlowSpinConfig.SpinSpeed);
        }        
        
        private Vector2D GetFastVelocity()
        {
            return new Vector2D(0, (float)_bonusReelEngineProvider.FastSpinConfig.SpinSpeed);
        }
    }
}
