/*
 * Builds the appear animation for each static card that carries a fly card. Each animation plays
 * the card's own "start" state in parallel with the fly card's animation. The fly card's animation
 * plays its "fly" state while moving to a target node, then its "highlight" state, then a sound
 * trigger, then its "accumulate" state. The config decides which sound node, if any, is armed for
 * each fly card. The result maps each card model to its ready-to-run action, and the caller
 * launches the actions.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.SlotCommon.Slot199;
using TelmeRia.Slot.Extensions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    internal class Slot199CardsAnimationProvider : ICardsAnimationProvider
    {
        /// <summary>
        /// Supplies the two icon-id sets that choose the sound for each fly card.
        /// </summary>
        private readonly Slot199RegularConfig _regularConfig;

        public Slot199CardsAnimationProvider(Slot199RegularConfig regularConfig)
        {
            _regularConfig = regularConfig;
        }

        /// <summary>
        /// Cards whose FlyCardComponent is null get no entry, so the caller must look up entries
        /// and not assume one per input model. A model listed twice makes Dictionary.Add throw.
        /// </summary>
        public IReadOnlyDictionary<StaticCardIconModel, AbstractIntervalAction> GetAppearActions(
            IList<StaticCardIconModel> staticCardIconModels,
            AbstractNode pointToFly, 
            ControlNode currencySoundComponent, 
            ControlNode featureSoundComponent)
        {
            var result = new Dictionary<StaticCardIconModel, AbstractIntervalAction>();

            foreach (var staticCardModel in staticCardIconModels)
            {
                var flyCard = staticCardModel.FlyCardComponent;
                
                if (flyCard != null)
                {
                    // The sound action is built first so it can sit in the fly card's sequence
                    // between highlight and accumulate.
                    var soundAction = GetAccumulateSoundAction(flyCard.Id, currencySoundComponent, featureSoundComponent);
                    var flyCardAction = GetFlyCardAppearingAction(flyCard, pointToFly, soundAction);
                    // A card with no "start" state gets an empty action, so the parallel still has
                    // a valid member and the fly card alone sets the timing.
                    var startAction = staticCardModel.GetActionByState("start")
                                      ?? new EmptyIntervalAction(0f);
                    var totalAppear = new ParallelInterval(new AbstractIntervalAction[] {startAction, flyCardAction});
                    
                    result.Add(staticCardModel, totalAppear);
                }
            }

            return result;
        }

        private AbstractIntervalAction GetFlyCardAppearingAction(
            FlyCardIconModel flyCardIconModel, AbstractNode pointToFly, AbstractIntervalAction soundAction)
        {
            // When the "fly" state is missing, the empty fallback's duration is used for the move
            // as well.
            var showAction = flyCardIconModel.GetActionByState("fly")
                             ?? new EmptyIntervalAction(0f);
            // The move takes as long as the "fly" state action, so the icon lands when that
            // animation ends. The int cast drops fractional milliseconds, so 450.7 becomes 450.
            var flyAnimation = GetFlyAnimation(
                flyCardIconModel.Icon, flyCardIconModel.IconGameComponent, pointToFly, (int)showAction.DurationInMilliseconds);
            var showAndFly = new ParallelInterval(new AbstractIntervalAction[] {showAction, flyAnimation});
            var highlightAction = flyCardIconModel.GetActionByState("highlight")
                                  ?? new EmptyIntervalAction(0f);
            var accumulateAction = flyCardIconModel.GetActionByState("accumulate")
                                   ?? new EmptyIntervalAction(0f);
            // The order is show-and-fly, then highlight, then the sound fires, then accumulate, so
            // the sound starts only after the highlight finishes.
            return new SequenceInterval(new AbstractIntervalAction[] {showAndFly, highlightAction, soundAction, accumulateAction});
        }

        /// <summary>
        /// "default" is posted right away, while the action is being built, and "play" is posted
        /// only when the sequence reaches this step. Building actions therefore already resets the
        /// sound node's state machine.
        /// </summary>
        private AbstractIntervalAction GetAccumulateSoundAction(int flyCardId, ControlNode currencySoundComponent, 
            ControlNode featureSoundComponent)
        {
            // Ids found in ImmediateFeaturesIcons are checked first, so they never trigger a
            // sound, even if the id also appears in SunsIcons.
            if (_regularConfig.ImmediateFeaturesIcons.Contains(flyCardId))
            {
                return new EmptyIntervalAction(0f);
            }
            
            // Ids in SunsIcons use the currency sound node. Every other id falls through to the
            // feature sound node.
            if (_regularConfig.SunsIcons.Contains(flyCardId))
            {
                currencySoundComponent.PostStateMachineEvent("default");
                return new FuncIntervalAction(() =>
                {
                    currencySoundComponent.PostStateMachineEvent("play");
                }, true);
            }
            
            featureSoundComponent.PostStateMachineEvent("default");
            return new FuncIntervalAction(() =>
            {
                featureSoundComponent.PostStateMachineEvent("play");
            }, true);
        }

        private AbstractIntervalAction GetFlyAnimation(AbstractNode flyComponent, 
            AbstractNode startPosition, AbstractNode pointToFly, int flyDuration)
        {
            // The icon moves from the icon game component's position to pointToFly with linear
            // interpolation, so it travels at constant speed.
            var action = new MoveFromToObjectAction(flyComponent, startPosition, pointToFly);
            action.DurationInMilliseconds = flyDuration;
            action.InterpolateFunction = Vector2D.LinearInterpolationDelegate;
            return action;
        }
    }
}
