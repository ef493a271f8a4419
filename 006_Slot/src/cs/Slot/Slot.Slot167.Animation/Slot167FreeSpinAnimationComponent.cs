/*
 * Routes free-spin win-line animation through the shared Slot167AnimationProviderComponent, using
 * the regular sound model.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    internal class Slot167FreeSpinAnimationComponent :
        MultiEngineFreeSpinAnimationComponent
    {
        private readonly Slot167AnimationProviderComponent _animationProvider;

        public Slot167FreeSpinAnimationComponent(
            Slot167AnimationProviderComponent animationProvider)
        {
            _animationProvider = animationProvider;
        }

        /// <summary>
        /// The base free-spin action is always built first and passed as the fallback, which the
        /// provider returns in some cases, for example when engine 0 is inactive.
        /// </summary>
        protected override AbstractIntervalAction BuildFreeSpinLineAction(
            SpinResponse response,
            ISpinConfig spinConfig) =>
            _animationProvider.GetLineAnimation(
                GetRegularSoundModel(),
                base.BuildFreeSpinLineAction(
                    response,
                    spinConfig));
    }
}
