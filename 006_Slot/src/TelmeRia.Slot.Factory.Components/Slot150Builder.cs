/*
 * Builds machine 150's components on the multi-engine game state machine base. After the base
 * registrations it removes the common wild activator and moves the footer. It then inserts
 * landing, jackpot, mini slot, sound, video, tooltip and welcome components as anchored runs. When
 * the feature manager is built, one dynamic paytable made from the start game response goes to
 * both the mini slots switcher and the mini slot win manager before the base builds the manager.
 * The non-generic class fixes the module type, and the generic class lets a derived module reuse
 * the same setup.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot140;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot150;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot150Builder : Slot150Builder<BootstrapperModules.Slot150BuilderModule>
    {
        public Slot150Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    /// <summary>
    /// The generic form lets any builder whose module derives from Slot150BuilderModule and has a
    /// parameterless constructor reuse this setup unchanged.
    /// </summary>
    public class Slot150Builder<T> : MultiEngineGameStateMachineIocBuilder<T>
        where T : BootstrapperModules.Slot150BuilderModule, new()
    {
        public Slot150Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // This method adds neither the wild activator nor either footer component, so all
            // three come from the base registrations.
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // Each InsertAfter names the new component first and its anchor second. The chain has
            // two runs. The first starts at ScaleComponent and reaches the jackpot. The second
            // restarts at the reels touch area and goes on to the welcome sound. Within a run,
            // each call anchors on the component the previous call inserted, so moving or dropping
            // one line changes the anchor of the next.
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot150JackpotComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<Slot150MiniSlotAnimatorComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<Slot150FreeSpinsBgSoundComponent, Slot150MiniSlotAnimatorComponent>()
                .InsertAfter<AdditionalFreeSpinsBgComponent, Slot150FreeSpinsBgSoundComponent>()
                .InsertAfter<Slot118ReelSoundModelComponent, AdditionalFreeSpinsBgComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot118ReelSoundModelComponent>()
                .InsertAfter<Slot118TotalWinAnimationComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot118MiniSlotWinManager, Slot118TotalWinAnimationComponent>()
                .InsertAfter<Slot150MiniSlotsSwitcher, Slot118MiniSlotWinManager>()
                .InsertAfter<Slot118GameZoneManager, Slot150MiniSlotsSwitcher>()
                .InsertAfter<Slot150DeinitSlotVideosComponent, Slot118GameZoneManager>()
                .InsertAfter<InfoTooltipComponent, Slot150DeinitSlotVideosComponent>()
                .InsertAfter<Slot150HideSlotComponent, InfoTooltipComponent>()
                .InsertAfter<WelcomeSoundComponent, Slot150HideSlotComponent>();
        }

        public override GameFeatureManager BuildFeatureManager(StartGameResponse startGame)
        {
            // One paytable is built from the start game response and the multiplier index table.
            // The same object is then given to the switcher and the win manager, so both read the
            // same paytable data.
            var fullPaytable = new Slot150DynamicPaytableComponent(startGame,
                Slot150Constants.PaytableMulitipliersIndexes);
            Bootstrapper.Resolve<Slot150MiniSlotsSwitcher>().MiniSlotPaytable = fullPaytable;
            Bootstrapper.Resolve<Slot118MiniSlotWinManager>().DynamicPaytable = fullPaytable;

            // The base is called last, so both resolved components already hold the paytable when
            // the base builds the feature manager.
            return base.BuildFeatureManager(startGame);
        }
    }
}
