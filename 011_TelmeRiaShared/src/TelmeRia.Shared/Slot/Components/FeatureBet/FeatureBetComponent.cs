/*
 * Keeps a feature bet indicator's enabled state and display in step with game flow. Initialize
 * takes the bet manager as a FeatureBetFeatureManager and has the subclass create the indicator.
 * It reads two named conditions, sets the starting enabled state, and routes button presses to the
 * subclass. A spin request, free spins start and respin start disable the indicator. Free spins
 * end, respin end and autospin end re-enable it, and so does Stop, but only under the
 * regular-spins condition. Every enable or disable also redraws the indicator with the current
 * feature bet id and total value.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using FreeSpinsStart = TelmeRia.Core.EventArgs.FreeSpins.Start;
using FreeSpinsEnd = TelmeRia.Core.EventArgs.FreeSpins.End;
using RespinStart = TelmeRia.Slot.Events.RespinEvents.Start;
using RespinEnd = TelmeRia.Slot.Events.RespinEvents.End;
using AutoSpinEnd = TelmeRia.Slot.Events.AutoSpinEvents.End;

namespace TelmeRia.Slot.Components.FeatureBet
{
    internal abstract class FeatureBetComponent <TFeatureBetIndicator> : ListenerSlotComponent, IListener<FreeSpinsStart>,  IListener<FreeSpinsEnd>,  IListener<RespinStart>,  IListener<RespinEnd>,  IListener<AutoSpinEnd>,  IListener<FeatureBetEvents.BetChanged>
    where TFeatureBetIndicator : IFeatureBetIndicator
    {
        protected readonly IConditionProvider _conditionProvider;
        protected FeatureBetFeatureManager BetManager;
        protected TFeatureBetIndicator FeatureBetIndicator;

        protected ICondition OnStartCondition;
        protected ICondition RegularSpinCondition;
        
        protected abstract void OnIndicatorPressed();
        protected abstract TFeatureBetIndicator CreateFeatureBetIndicator();
        
        protected FeatureBetComponent(IConditionProvider conditionProvider)
        {
            _conditionProvider = conditionProvider;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            
            // The `as` cast yields null for any other manager type, and the UpdateView calls below
            // would then throw NullReferenceException.
            BetManager = MachineEnvironment.BetManager as FeatureBetFeatureManager;
            FeatureBetIndicator = CreateFeatureBetIndicator();
            
            // Conditions are looked up by string, so these names must match what the provider
            // registers.
            OnStartCondition = _conditionProvider.GetCondition<ICondition>("OnStartCondition");
            RegularSpinCondition = _conditionProvider.GetCondition<ICondition>("IsRegularSpins");

            // The indicator starts disabled while OnStartCondition is satisfied.
            FeatureBetIndicator.IsEnabled = !OnStartCondition.IsSatisfied();
            FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, BetManager.TotalFeatureValue);
            FeatureBetIndicator.ButtonPressed += OnIndicatorPressed;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.Entering += MakeRequestOnEntering;
            GameStateMachine.Stop.Entered += StopEntered;
        }

        public override void Unsubscribe()
        {
            // The null checks let Unsubscribe run even if Initialize never got as far as creating
            // these.
            if (GameStateMachine != null)
            {
                GameStateMachine.MakeRequest.Entering -= MakeRequestOnEntering;
                GameStateMachine.Stop.Entered -= StopEntered;
            }

            if (FeatureBetIndicator != null)
            {
                FeatureBetIndicator.ButtonPressed -= OnIndicatorPressed;
            }
            
            base.Unsubscribe();
        }

        private void MakeRequestOnEntering()
        {
            DisableIndicator();
        }
        
        public void Handle(FreeSpinsEnd message)
        {
            FreeSpinsEndHandle(message);
        }

        protected virtual void FreeSpinsEndHandle(FreeSpinsEnd message)
        {
            EnableIndicator();
        }
        
        public void Handle(FreeSpinsStart message)
        {
            DisableIndicator();
          
        }
    
        public void Handle(RespinStart message)
        {
            DisableIndicator();
        }
        

        public virtual void Handle(RespinEnd message)
        {
            EnableIndicator();
        }

        /// <summary>
        /// Only redraws and does not touch IsEnabled, so a bet change during a spin keeps the
        /// indicator disabled.
        /// </summary>
        public void Handle(FeatureBetEvents.BetChanged e)
        {
            FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, BetManager.TotalFeatureValue);
        }

        public virtual void Handle(AutoSpinEnd message)
        {
            EnableIndicator();
        }
        
        protected virtual void EnableIndicator()
        {
            FeatureBetIndicator.IsEnabled = true;
            FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, BetManager.TotalFeatureValue);
        }

        protected virtual void DisableIndicator()
        {
            FeatureBetIndicator.IsEnabled = false;
            FeatureBetIndicator.UpdateView(BetManager.FeatureBetId, BetManager.TotalFeatureValue);
        }

        /// <summary>
        /// Stop alone re-enables only when IsRegularSpins holds. Otherwise the indicator stays
        /// disabled until one of the end handlers enables it.
        /// </summary>
        protected virtual void StopEntered()
        {
            if (RegularSpinCondition.IsSatisfied())
            {
                EnableIndicator();
            }
        }
    }
}
