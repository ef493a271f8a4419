/*
 * Builds the market animations. One action is built for a card purchase. Another is built for the
 * feature update that follows and ends with the new feature count applied. Both send a particle
 * between the featured holder and a view through the injected particle provider, using the "show"
 * and "empty" states. The callers run the returned actions. This class only composes them.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Extensions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    internal class Slot199MarketAnimationProvider
    {
        private readonly IParticleAnimationProvider _particleAnimationProvider;

        public Slot199MarketAnimationProvider(IParticleAnimationProvider particleAnimationProvider)
        {
            _particleAnimationProvider = particleAnimationProvider;
        }

        /// <summary>
        /// The button press, the card's accumulate animation and the particle flight from the card
        /// root to featuredHolder all start together. The whole action lasts as long as the longest
        /// of the three.
        /// </summary>
        public AbstractIntervalAction GetStartBuyAction(CardViewModel cardViewModel, 
            ControlNode particleObject, AbstractNode featuredHolder)
        {
            var particleAction = _particleAnimationProvider
                .GetParticleFlyAnimation(
                    cardViewModel.RootObject, particleObject, featuredHolder, "show", "empty");
            
            return new ParallelInterval(new List<AbstractIntervalAction>
            {
                cardViewModel.GetButtonBuyAction(),
                cardViewModel.GetFeatureAccumulateAction(),
                particleAction
            });
        }

        public AbstractIntervalAction GetFeatureUpdateAction(
            FeatureStatusPanelViewModel featureStatusPanelViewModel, 
            FeatureViewModel featureViewModel, ControlNode particleObject, AbstractNode featuredHolder, ControlNode soundComponent, int count,
            string featureAppearState)
        {
            // The panel's appear state runs first on its own. If the panel has no action by that
            // name, an empty action keeps the sequence valid.
            var actions = new List<AbstractIntervalAction>
            {
                featureStatusPanelViewModel.GetActionByName(featureAppearState) ?? new EmptyIntervalAction(0f)
            };
            
            // "default" is posted while the action is being built. "play" fires only when the
            // sequence reaches the sound step.
            soundComponent.PostStateMachineEvent("default");
            var soundAction = new FuncIntervalAction(() =>
            {
                soundComponent.PostStateMachineEvent("play");
            }, true);
            
            // The particle now flies the other way from the purchase, from featuredHolder to the
            // feature view's root, with the sound playing as it flies.
            var particleAction = _particleAnimationProvider
                .GetParticleFlyAnimation(
                    featuredHolder, particleObject, featureViewModel.Root, "show", "empty");
            actions.Add(new ParallelInterval(new AbstractIntervalAction[] {soundAction, particleAction}));
            
            // The new count is applied only after the particle has landed. The win action then
            // plays next to it, or an empty action does when the view has none.
            var featureUpdate = new FuncIntervalAction(() =>
            {
                featureViewModel.SetCount(count);
            }, true);
            actions.Add(featureUpdate);
            
            var winAction = featureViewModel.GetWinAction() ?? new EmptyIntervalAction(0f);
            var parallel = new ParallelInterval(new List<AbstractIntervalAction>
            {
                winAction, 
                featureUpdate
            });
            actions.Add(parallel);

            return new SequenceInterval(actions);
        }
    }
}
