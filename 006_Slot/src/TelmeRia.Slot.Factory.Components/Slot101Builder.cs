/*
 * Sets up the component list for machine 101 on top of the common state machine setup. The base
 * list is built first. Then some shared components are removed, slot-specific ones are placed next
 * to anchors the base list already holds, the rest are appended, and finally the footer is moved
 * before its sound component. Every step after the base call relies on the components it names
 * already being registered, so the order of these blocks matters.
 */
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.OutOfcoins;
using TelmeRia.Shared.Slot.Factory;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.InnerJackpot;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot101;
using TelmeRia.Slot.Slot.Slot101.Jackpot;
using TelmeRia.Slot.Slot.Slot101.MysteryWilds;
using TelmeRia.Slot.Slot.Slot101.Wilds;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Popups.StartSlot;
using TelmeRia.Shared.Slot.Components.DrawOrder;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.StickyIcons;
using TelmeRia.Shared.Slot.Components.Sounds;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot101Builder : CommonGameStateMachineBuilderNew<Slot101BuilderModule>
    {
        public Slot101Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {            
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            // Each of the first two removals has a counterpart below: the wild activator gets
            // Slot101WildActivatorComponent, and the non-generic action plan builder gets
            // BaseActionPlanBuilderComponent<Slot101ActionPlanBuilder>. PopupEventSenderComponent
            // is only removed.
            Bootstrapper
                .RemoveComponent<CommonWildActivatorComponent>()
                .RemoveComponent<BaseActionPlanBuilderComponent>()
                .RemoveComponent<PopupEventSenderComponent>();

            // ScaleComponent and AnticipatorsActivatorComponent serve as anchors here and must
            // come from the base list.
            Bootstrapper
                .InsertAfter<Slot101WildActivatorComponent, ScaleComponent>()
                .InsertAfter<Slot101AnticipationActivatorComponent, AnticipatorsActivatorComponent>();

            Bootstrapper
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<UpperOrderedIconsDrawOrderComponent>()
                .AddComponent<Slot101FreeSpinsBgComponent>()
                .AddComponent<Slot101CrabWildsComponent>()
                .AddComponent<Slot101WhaleWildsComponent>()
                .AddComponent<Slot101JackpotIconComponent>()
                .AddComponent<Slot101JackpotPanelComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<Slot101StackedWildActivatorComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<StartSlotComponent>()
                .AddComponent<PaytablePopupComponent>()
                .AddComponent<OutOfCoinsComponent>()
                .AddComponent<BaseActionPlanBuilderComponent<Slot101ActionPlanBuilder>>();

            // Neither footer component is touched above, so this move sees them where the base
            // list placed them.
            Bootstrapper
                .MoveBefore<FooterComponent, FooterSoundComponent>();
        }
    }
}
