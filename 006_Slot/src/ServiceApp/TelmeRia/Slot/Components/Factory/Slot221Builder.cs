/*
 * Builds slot 221 on the dynamic game state machine builder in two layers: a non-generic class
 * bound to Slot221BuilderModule, and the generic builder that holds the logic. The override
 * removes the common wild activator. It adds slot 221 nudging, cash icon, jackpot, processor
 * factory and feature bet components alongside shared background, popup, landing, tooltip, win and
 * sound ones. Then it moves two components into place.
 */
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.Jackpot;
using TelmeRia.Slot.Slot.Slot221.ScatterPay;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using TelmeRia.Slot.Components.LandingAnimator;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot221Builder : Slot221Builder<Slot221BuilderModule>
    {
        public Slot221Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// C# tells the two Slot221Builder classes apart by their number of type parameters; the bound
    /// lets any DynamicGameStateMachineBuilderModule with a parameterless constructor reuse this
    /// list.
    /// </summary>
    public class Slot221Builder<TModule> : DynamicGameStateMachineIocBuilder<TModule> where TModule : DynamicGameStateMachineBuilderModule, new()
    {
        public Slot221Builder(SlotBootstrapper componentCollection) : base(componentCollection)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper
                .AddComponent<Slot221NudgingComponent>()
                .AddComponent<Slot221CashIconComponent>()
                .AddComponent<Slot221JackpotDataProvider>()
                .AddComponent<Slot221JackpotComponent>()
                .AddComponent<Slot221JackpotPopupListenerComponent>()
                .AddComponent<Slot221InGameProcessorFactory>()
                .AddComponent<CustomBackgroundComponent>()
                .AddComponent<StartSlotPopupComponent>()
                .AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<Slot221FeatureBetComponent>()
                .AddComponent<JackpotTooltipComponent>()
                .AddComponent<TotalWinAnimationComponentNew>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>();

            // These are moves, not inserts, and neither component is added in this method, so both
            // must already be registered by this point.
            Bootstrapper.MoveBefore<FreeSpinAnimationComponent, ScatterAnimationComponent>();

            // This has to follow the chain, because its anchor, Slot221JackpotComponent, is added
            // in the chain above.
            Bootstrapper.MoveAfter<StartBonusComponent, Slot221JackpotComponent>();
        }
    }
}
