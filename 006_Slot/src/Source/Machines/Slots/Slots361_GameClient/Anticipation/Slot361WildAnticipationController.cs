/*
 * Owns one anticipator control placed at the middle reel position and decides from the current
 * spin response whether to play the center anticipation on it. InitializeAsync must run first,
 * because it finds the "wild_frame_holder" node, creates the control and attaches it. Running,
 * ending and disposing all use that control and holder. The anticipation is skipped in free spins,
 * and the run check also skips it when fast spin is on.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Scene.V3;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Nudge;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Shared.Slot.MultiEngine;
using System;

namespace TelmeRia.Slot.Slot.Slot361.Anticipation
{
    public class Slot361WildAnticipationController : IDisposable
    {
        private readonly IResponseProvider<Slot361MaasSpinModel> _responseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        private ContainerNode _anticipationHolder;
        private Slot361AnticipationUiControl _anticipationAnimation;

        private const string AnimationHolder = "wild_frame_holder";

        private readonly ICondition _isFreeSpinsCondition;

        public Slot361WildAnticipationController(
            IResponseProvider<Slot361MaasSpinModel> responseProvider,
            ISlotSceneProvider sceneProvider,
            ISlotUiControlFactory controlFactory,
            IMultiReelEngine multiReelEngine,
            IConditionProvider conditionProvider,
            ISlotFastSpinConditionProvider fastSpinConditionProvider)
        {
            _responseProvider = responseProvider;
            _sceneProvider = sceneProvider;
            _controlFactory = controlFactory;
            _multiReelEngine = multiReelEngine;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            // The condition is looked up once by name and re-evaluated on each check.
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public async Task InitializeAsync(CancellationToken token)
        {
            _anticipationHolder = _sceneProvider.SlotScene.FindById<ContainerNode>(AnimationHolder);

            _anticipationAnimation = await _controlFactory.CreateAndInitializeAsync<Slot361AnticipationUiControl>(token)
                .WithCancellation(token);
            TelmeRia.Shared.Utils.ThrowCanceledIfNull(_anticipationAnimation);

            _anticipationHolder.AddChild(_anticipationAnimation);
            // The position is set after the control is added to the holder; engine 15 maps the
            // middle position to screen coordinates.
            _anticipationAnimation.TransformModel.Position = _multiReelEngine.ReelEngines[15].GetIconPositionOnReels(Slot361Constants.MiddlePosition.X, Slot361Constants.MiddlePosition.Y);
        }

        public bool CanRunAnticipation()
        {
            // No anticipation runs during free spins or with fast spin on.
            if (_isFreeSpinsCondition.IsSatisfied() || _fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return false;
            }

            var anticipation = _responseProvider.Current.Anticipation?.Anticipation;
            if (anticipation == null || anticipation.Count == 0)
            {
                return false;
            }

            // True if any item parses to ANTICIPATE_CENTER, whatever other items the list holds.
            return anticipation.Any(x => GetType(x.Type) == Slot361AnticipationEnumeration.ANTICIPATE_CENTER);
        }

        /// <summary>
        /// Unlike CanRunAnticipation, this ignores fast spin and requires exactly one item:
        /// [ANTICIPATE_CENTER] gives true, while [ANTICIPATE_CENTER, NUDGE] gives false.
        /// </summary>
        public bool IsFakeAnticipation()
        {
            if (_isFreeSpinsCondition.IsSatisfied())
            {
                return false;
            }

            var anticipation = _responseProvider.Current.Anticipation?.Anticipation;
            // Empty, missing or multi-item lists all give false.
            if (anticipation == null || anticipation.Count != 1)
            {
                return false;
            }

            return anticipation.Any(x => GetType(x.Type) == Slot361AnticipationEnumeration.ANTICIPATE_CENTER);
        }

        public Task RunAnticipationAnimationAsync(CancellationToken token)
        {
            if (!CanRunAnticipation())
            {
                return Task.CompletedTask;
            }

            // The middle position makes the control post "anticipation_wild"; the task hides the
            // frame by itself after its wait or on cancellation.
            return _anticipationAnimation.ShowAnticipationAsync(Slot361Constants.MiddlePosition, token);
        }

        /// <summary>
        /// Returns an action instead of hiding at once, so the hide runs wherever the caller
        /// schedules that action.
        /// </summary>
        public AbstractIntervalAction EndAnticipationAnimation()
        {
            return new FuncIntervalAction(() =>
            {
                _anticipationAnimation.Hide();
            }, true);
        }

        private Slot361AnticipationEnumeration GetType(string type)
        {
            // An unparseable type leaves res at the enum's zero value, the same parsing the data
            // provider uses.
            System.Enum.TryParse(type, true, out Slot361AnticipationEnumeration res);
            return res;
        }

        public void Dispose()
        {
            // Requires InitializeAsync to have run; the control is removed from the holder and
            // disposed.
            _anticipationHolder.RemoveChild(_anticipationAnimation, ComponentRemoveMode.Dispose);
        }
    }
}
