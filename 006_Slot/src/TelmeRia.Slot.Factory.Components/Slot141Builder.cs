/*
 * Sets up machine 141 on the multi-engine state machine base. It removes the common wild
 * activator, places the shared anticipator activator after the reel engine component, and moves
 * the footer before its sound. It then puts the total win animation after
 * PopupEventSenderComponent. Last, it appends the landing, sound, engine helper, reel finder, wild
 * reel, wheel of fortune, slot switcher, tooltip, denomination, welcome sound and jackpot
 * components. Only the moves and the single insert depend on anchors; the appended components take
 * the end of the list in written order.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot141;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Slot.Slot.Slot141.WildReel;
using TelmeRia.Slot.Slot.Slot141.Denomination;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot141.Jackpot;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Monosyne.Utils;
using Math = System.Math;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot141Builder : MultiEngineGameStateMachineIocBuilder<BootstrapperModules.Slot141BuilderModule>
    {
        public Slot141Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            // the engines' anticipators (the module's MultiEngineAnticipatorActivatorComponent) are made on the reel engines
            Bootstrapper.MoveAfter<AnticipatorsActivatorComponent, TelmeRia.Shared.Slot.EnvironmentComponents.ReelEngineComponentBase>();

            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            // PopupEventSenderComponent must be registered by the base for this insert to find its
            // anchor.
            Bootstrapper.InsertAfter<SlotCommon.TotalWinAnimationComponent, TelmeRia.Shared.Slot.SlotEventSenders.PopupEventSenderComponent>();

            // Appended after all moves and the insert. DefaultEngineHelper and Slot141ReelFinder
            // come ahead of the engine-specific components.
            Bootstrapper.AddComponent<LandedIconComponent>()
                .AddComponent<CompositeLandingAnimatorComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<SlotCommon.AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<DefaultEngineHelper>()
                .AddComponent<Slot141ReelFinder>()
                .AddComponent<Slot141MultiEngineWildReelComponent>()
                .AddComponent<Slot141WheelOfFortuneComponent>()
                .AddComponent<Slot141SlotSwitcher>()
                .AddComponent<Slot141TooltipComponent>()
                .AddComponent<Slot141DenominationPanelComponent>()
                .AddComponent<Slot141WelcomeSoundComponent>()
                .AddComponent<Slot141MultiEngineJackpotComponent>();

        }
    }
}
