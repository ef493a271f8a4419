/*
 * Drives reel stopping in Slot 231 free spins and respins on engine 0. Each stop plays, in order,
 * an optional punch animation, a random-feature animation chosen from the current and previous
 * responses, and then an anticipated sequential stop with landing animations. The response
 * provider supplies the current and previous responses. The feature factory turns a mode id into a
 * processor, and the special reel animator provides the punch animation.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot231.DataProvider;
using TelmeRia.Slot.Slot.Slot231.Features;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents
{
    internal class Slot231MultiEngineFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly ISlot231ResponseProvider _responseProvider;
        private readonly ISlot231RandomFeatureFactory _factory;
        private readonly Slot231SpecialReelAnimatorComponent _animator;

        public Slot231MultiEngineFreeSpinAnimationComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            ISlot231ResponseProvider responseProvider,
            ISlot231RandomFeatureFactory factory,
            Slot231SpecialReelAnimatorComponent animator,
            IList<ILandingAnimator> landingAnimators)
            : base(stateMachine)
        {
            _responseProvider = responseProvider;
            _factory = factory;
            _animator = animator;
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// To begin respins, the reels simply start spinning again using the free-spin config.
        /// </summary>
        protected override AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current)
        {
            return new SequenceInterval(
                CreateStartSpinAnimation(MachineEnvironment.GameConfig.FreeSpinConfig)
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // The landing animators are given the Stop state before the stop action that uses them
            // is built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // A punch animation runs only when the previous response had respins. Previous may be
            // null here, and in that case the empty action is used.
            var runPostAnimationAction = _responseProvider.Previous?.RespinsCount > 0 
                ? _animator.PunchAnim(GetFreeSpinsId())
                : new EmptyIntervalAction(0);
            // Only engine 0 is stopped here, and it always uses the free-spin config rather than
            // the spinConfig passed in.
            var reSpinStopAction = new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                0,
                _reelEngines[0],
                _responseHolder.SubViewReels[0],
                _gameConfigs[0].FreeSpinConfig,
                _gameConfigs[0].AnticipationConfig,
                GetRegularSoundModel(),
                MachineEnvironment.AnticipatorActivator[0],
                _landingAnimators, true, null);
            // The feature animation plays before the reels stop, so its effect is on screen before
            // the landing animations run.
            return new SeriesAction(
                runPostAnimationAction,
                GetFeatureAction(),
                reSpinStopAction
            );
        }

        /// <summary>
        /// An explicit FreeSpinsMode on the current response takes priority. Failing that, a
        /// previous response with respins picks the processor from the current response's flags.
        /// Otherwise nothing is shown. Previous is dereferenced without a null check in the second
        /// test.
        /// </summary>
        private AbstractIntervalAction GetFeatureAction()
        {
            if (_responseProvider.Current.FreeSpinsMode > 0)
            {
                return _factory.Create(_responseProvider.Current.FreeSpinsMode).ShowFeature();
            }
            if(_responseProvider.Previous.RespinsCount > 0)
            {
                return GetProcessor().ShowFeature();
            }

            return new EmptyIntervalAction(0);
        }

        private ISlot231RandomFeatureProcessor GetProcessor()
        {
            return _factory.Create(GetFreeSpinsId());
        }

        /// <summary>
        /// Flags are tested in a fixed order and the first match wins: IsRandomWildReels gives 2,
        /// otherwise IsMultiplier gives 1, otherwise the result is 3. A response with both flags
        /// set gives 2.
        /// </summary>
        private int GetFreeSpinsId()
        {
            var response = _responseProvider.Current;
            if (response.IsRandomWildReels)
            {
                return 2;
            }
            if (response.IsMultiplier)
            {
                return 1;
            }

            return 3;
        }
    }
}
