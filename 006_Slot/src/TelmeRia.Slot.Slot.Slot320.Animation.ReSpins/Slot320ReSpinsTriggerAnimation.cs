/*
 * Plays the re-spins trigger animation. It plays the "anim" animation on every visible icon whose
 * id is in the configured ReSpins landing-icon list, and all of these animations run at once. It
 * reads the spin response current at build time, so that response must already be set when the
 * action is built.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot320.Animation.ReSpins
{
    internal class Slot320ReSpinsTriggerAnimation : BaseAction
    {
        private readonly IReelEngine _reelEngine;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly ILandingIconsConfig _landingIconsConfig;

        public Slot320ReSpinsTriggerAnimation(
            IReelEngine reelEngine,
            IResponseProvider<SpinResponse> responseProvider,
            ILandingIconsConfig landingIconsConfig)
        {
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
            _landingIconsConfig = landingIconsConfig;
        }

        /// <summary>
        /// Builds one icon animation for each match by scanning the whole view grid. If no icon
        /// matches, the parallel interval is built from an empty list.
        /// </summary>
        protected override AbstractIntervalAction Build()
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
            List<List<int>> viewReels = _responseProvider.Current.ViewReels;
            IList<int> reSpinIcons = _landingIconsConfig.LandingIcons[LandingIconType.ReSpins];
            for (int i = 0; i < viewReels.Count; i++)
            {
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    if (reSpinIcons.Contains(viewReels[i][j]))
                        actions.Add(GetWinAnimation(i, j));
                }
            }

            return new ParallelInterval(actions);
        }

        private AbstractIntervalAction GetWinAnimation(int reel, int line) =>
            _reelEngine.GetIconAnimation(reel, line, "anim");
    }
}
