/*
 * Registers the Slot283 components on top of the multi-engine state-machine defaults. The base
 * defaults come first; then three of them are removed, ScaleComponent is positioned using
 * LandedIconComponent as the reference, and fake reels are added. Next come the reel engine,
 * scatter game selection, feature bet, switching, jackpot, response validation, tooltip and sound
 * components. Free-spin accumulation comes from Slot273 and response validation from Slot270.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Slot.Slot283.FakeReels;
using TelmeRia.Slot.Slot.Slot283;
using TelmeRia.Slot.Slot.Slot270.ResponseValidator;
using TelmeRia.Slot.Slot.Slot283.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.FreeSpins;

namespace TelmeRia.Slot.Factory.Components
{
    /// <summary>
    /// Non-generic form bound to Slot283BuilderModule; the generic class below holds all the logic.
    /// </summary>
    public class Slot283Builder : Slot283Builder<Slot283BuilderModule>
    {
          public Slot283Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
          {
          }
    }
    
    public class Slot283Builder<TModule>: MultiEngineGameStateMachineIocBuilder<TModule> 
        where TModule: MultiEngineComponentsBuilderModule, new()
    {
        public Slot283Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        #region AddComponents

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            // Removes the common wild activator, the popup event sender and the start bonus from
            // the defaults the base call registered.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<PopupEventSenderComponent>()
                .RemoveComponent<StartBonusComponent>();
                
               // Uses LandedIconComponent as the anchor for placing ScaleComponent, so this step
               // runs after the base set is registered.
               Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>();
            // Added in its own statement, before the main chain.
            Bootstrapper.AddComponent<Slot283FakeReelsComponent>();
            
            // One chain where each call returns the bootstrapper; only the reel engine is given an
            // argument, 0.
            Bootstrapper
            .AddComponent<MultiEngineDefaultReelEngineComponent>(0)
            .AddComponent<MultiEngineIconsDrawOrderComponent>()
            .AddComponent<PaytablePopupComponent>()
            .AddComponent<CompositeLandingAnimatorComponent>()
            .AddComponent<Slot283ScatterGameSelectorComponent>()
            .AddComponent<Slot283FeatureBetComponent>()
            .AddComponent<Slot283SwitcherComponent>()
            .AddComponent<CustomBackgroundComponent>()
            .AddComponent<Slot273FreeSpinsAccumulatorComponent>()
            .AddComponent<TotalWinAnimationComponentNew>()
            .AddComponent<Slot283JackpotComponent>()
            .AddComponent<ResponseValidatorComponent>()
            .AddComponent<Slot283InfoTooltipComponent>()
            .AddComponent<RandomSlotSoundsComponent>()
            .AddComponent<Slot283SoundComponent>()
            .AddComponent<OutOfCoinsComponent>();
        }

        #endregion
    }
}
