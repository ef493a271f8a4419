/*
 * Gives slot 344 slot 307's regular win-line actions unchanged: the class only forwards its
 * dependencies to the base constructor and overrides nothing.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.SlotCommon.SlotParams;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot307.Animations;

namespace TelmeRia.Slot.Slot.Slot344.Animation
{
    /// <summary>
    /// Slot 344's regular win lines: slot 307's (the lines of the feature bet, with the win sound).
    /// </summary>
    internal class Slot344RegularWinLineActionProvider : Slot307RegularWinLineActionProvider
    {
        /// <summary>
        /// Takes the same eight dependencies as the base constructor and passes them on in the same
        /// order, keeping none itself. A change to the base constructor's parameters must be
        /// repeated here, since the two lists have to match.
        /// </summary>
        public Slot344RegularWinLineActionProvider(IReelEngine reelEngine,
                                                   IResponseProvider<SpinResponse> responseProvider,
                                                   ILineModelProvider lineModelProvider,
                                                   IReelsLinesObject lineRenderer,
                                                   IGameConfig gameConfig,
                                                   SlotParamsFacade paramsFacade,
                                                   IReelSoundModel soundModel,
                                                   FeatureBetFeatureManager featureManager)
            : base(reelEngine, responseProvider, lineModelProvider, lineRenderer, gameConfig, paramsFacade, soundModel,
                featureManager)
        {
        }
    }
}
