using Slots.Slot124.Bootstrapper;
using Slots.Slot124.Bootstrapper.ViewModels.BottomPanel;
using Slots.Slot124.Components;
using Slots.Slot124.Components.Background;
using Slots.Slot124.Components.ViewModels;
using Slots.Slot124.Config;
using Slots.Slot124.Footer.Common;
using Slots.Slot124.Sound.Winning;
using Slots.Slot124.TotalWin;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Utils;
using TelmeRia.Slot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.Components.Controls;
using TelmeRia.Slot.Components.CustomGameMap;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.WildFeature;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.MultiWildExplode;
using TelmeRia.Slot.MultipleEngineRule;
using TelmeRia.Slot.Multipliers.Multiplier.ScreenMultiplier;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot124.CollectionMeter;
using TelmeRia.Slot.Slot.Slot124.CollectionMeter.State;
using TelmeRia.Slot.Slot.Slot124.CollectionMeter.Win;
using TelmeRia.Slot.Slot.Slot124.FreeSpins;
using TelmeRia.Slot.Slot.Slot124.Nudging;
using TelmeRia.Slot.Slot.Slot124.RespinsBonus;
using TelmeRia.Slot.Slot.Slot124.RespinsBonus.Cloud;
using TelmeRia.Slot.Slot.Slot124.WildsSpecialConfig;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.Prefab.Bank.Entity;
using Slots.Slot124.Sound.Essential;
using Slots.Slot124.Sticky;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot124Builder : DynamicGameStateMachineIocBuilder<Slot124BuilderModule> {
        public Slot124Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            Bootstrapper
                .InsertBefore<Slot124OrdinaryNudgingComponent, FooterComponent>()
                .InsertBefore<Slot124FreeSpinsNudgingComponent, FooterComponent>();

            Bootstrapper.InsertAfter<DefaultIconsDrawOrderComponent, PopupEventSenderComponent>();

            Bootstrapper
                .AddComponent<CustomAnticipatorsReelSoundModelComponent>()
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<WelcomeSoundComponent>();
        }
    }
}
