/*
 * Reuses the regular stop sequence unchanged and only swaps the config that times each reel's
 * pause: the engine's FreeSpinConfig instead of its RegularSpinConfig. Everything else, including
 * the landing animators, the top tapes and the sound fade, comes from the base class.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot340.Reels;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The stop of a free spin: the regular stop (registered with the free spins' reel sounds), each reel paused after it
    /// stops for the engine's free spins config.
    /// </summary>
    public class Slot340FreeSpinsStopActionProvider : Slot340RegularStopActionProvider
    {
        private readonly IMultiGameConfig _multiGameConfig;

        public Slot340FreeSpinsStopActionProvider(IReelSoundModel soundModel,
                                                  IMultiReelEngine multiReelEngine,
                                                  IMultiEngineResponseHolder responseHolder,
                                                  IList<ILandingAnimator> landingAnimators,
                                                  IMultiGameConfig multiGameConfig,
                                                  ISlotStateProvider slotStateProvider,
                                                  IGameStateMachine<SpinResponse> gameStateMachine,
                                                  Slot340TopTapesReplacer topTapesReplacer)
            : base(soundModel, multiReelEngine, responseHolder, landingAnimators, multiGameConfig, slotStateProvider,
                gameStateMachine, topTapesReplacer)
        {
            // Kept here as well because the base class holds its own copy in a private field that
            // this subclass cannot read.
            _multiGameConfig = multiGameConfig;
        }

        protected override ISpinConfig GetSpinConfig(int engineIndex)
        {
            // Looked up by engine index, so each engine may pause for a different ContinueDuration
            // during free spins.
            return _multiGameConfig.GameConfigs[engineIndex].FreeSpinConfig;
        }
    }
}
