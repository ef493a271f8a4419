/*
 * Assembles the slot 214 component list on the multi-engine builder with Slot214BuilderModule.
 * After the base components are in place, it removes the common wild activator and moves the
 * anticipators activator behind the reel engine. One fluent chain then reorders the footer and
 * splices in slot 214's logic, feature, panel, lock, tooltip, wild, icon and sound components.
 * Each one is anchored on an existing component or on the one placed just before it.
 */
using TelmeRia.Shared.Slot.Components.Background;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Shared.Slot.SoundsComponents;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot214;
using TelmeRia.Slot.Slot.Slot214.Animations;
using TelmeRia.Slot.Slot.Slot214.Features;
using TelmeRia.Slot.Slot.Slot214.Moving;
using TelmeRia.Slot.Slot.Slot214.Progress;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot214Builder : MultiEngineGameStateMachineIocBuilder<Slot214BuilderModule>
    {
        public Slot214Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            // This has to come first because the anchors used below, such as
            // BaseGameLogicComponent, LevelExperienceComponent and ReelsTouchAreaComponent, are
            // never added in this method.
            base.AddComponentsInternal();
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // the engines' anticipators (the module's MultiEngineAnticipatorActivatorComponent) are made on the reel engines
            Bootstrapper.MoveAfter<AnticipatorsActivatorComponent, ReelEngineComponentBase>();
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>()
                .InsertBefore<Slot214PreliminaryLineAnimationComponent, FooterComponent>()
                .InsertBefore<Slot214ResponseReelsModifier, BaseGameLogicComponent>()
                .InsertAfter<Slot214RespinWinComponent, BaseGameLogicComponent>()
                .InsertAfter<Slot214CompetitiveFreeSpinsComponent, Slot214RespinWinComponent>()
                .InsertAfter<Slot214SlotSwitcherComponent, Slot214CompetitiveFreeSpinsComponent>()
                .InsertAfter<Slot214WalkingWildFreeSpinsComponent, Slot214SlotSwitcherComponent>()
                .InsertAfter<Slot214SherlokWalkingWildComponent, Slot214WalkingWildFreeSpinsComponent>()
                .InsertAfter<Slot214LeftProgressPanelComponent, Slot214SherlokWalkingWildComponent>()
                .InsertAfter<Slot214RightProgressPanelComponent, Slot214LeftProgressPanelComponent>()
                .InsertAfter<Slot214BonusIndicatorComponent, Slot214RightProgressPanelComponent>()
                .InsertAfter<Slot253EventSender, LevelExperienceComponent>()
                .InsertAfter<Slot214LockComponent, ReelsTouchAreaComponent>()
                .InsertAfter<Slot214TooltipComponent, Slot214LockComponent>()
                .InsertAfter<Slot214WildReelComponent, Slot214TooltipComponent>()
                .InsertAfter<Slot214RandomWildComponent, Slot214WildReelComponent>()
                .InsertAfter<Slot214FreeSpinsCounterComponent, Slot214RandomWildComponent>()
                .InsertAfter<Slot214LeftInfoPanelComponent, Slot214FreeSpinsCounterComponent>()
                .InsertAfter<Slot214RightInfoPanelComponent, Slot214LeftInfoPanelComponent>()
                .InsertAfter<MultiEngineStickyIconsDrawOrderComponent, Slot214RightInfoPanelComponent>()
                .InsertAfter<Slot214InactiveIconsComponent, MultiEngineStickyIconsDrawOrderComponent>()
                .InsertAfter<WelcomeSoundComponent, Slot214InactiveIconsComponent>()
                .InsertAfter<RandomSlotSoundsComponent, WelcomeSoundComponent>()
                .InsertAfter<Slot214BackgroundSoundComponent, RandomSlotSoundsComponent>();
        }
    }
}
