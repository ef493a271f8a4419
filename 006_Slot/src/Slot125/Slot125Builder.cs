using V3.Common.Audio;
using TelmeRia.Shared.Slot.Actions.Sound;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Utils;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.Components.Background.SpecialBackgroundSwitcher;
using TelmeRia.Slot.Components.FeatureTableSounds;
using TelmeRia.Slot.Components.MenuMessages;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.IconBoardKit.Factory.Components;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Card.Animation;
using TelmeRia.Slot.MultipleEngineRule;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.ScreenMultiplier;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.Slot.Slot125.FreeSpins;
using TelmeRia.Slot.Slot.Slot125.Jackpot;
using TelmeRia.Slot.Slot.Slot125.Jackpot.Animation;
using TelmeRia.Slot.Slot.Slot125.MultiWildExplode;
using TelmeRia.Slot.Slot.Slot125.Popups;
using TelmeRia.Slot.Slot.Slot125.ViewModels;
using TelmeRia.Slot.Slot.Slot125.Win;
using TelmeRia.Slot.Slot.Slot125.Multipliers;
using TelmeRia.Slot.Slot.Finance;
using Monosyne.Components;
using Monosyne.Core;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.Prefab.Bank.Entity;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot125Builder : Slot125Builder<BootstrapperModules.Slot125BuilderModule>
    {
        public Slot125Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }

    public class Slot125Builder<T> : MultiEngineGameStateMachineIocBuilder<T> where T : Slot125BuilderModule, new()
    {
        public Slot125Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {            
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<LineRendererComponent>().RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot125StartSlotPopupsComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot125FreeSpinsComponent, ReelsTouchAreaComponent>()
                .InsertAfter<TotalWinAnimationComponent, Slot125FreeSpinsComponent>()
                .InsertAfter<MultiEngineIconsDrawOrderComponent, TotalWinAnimationComponent>()
                .InsertAfter<Slot125JackpotComponent, MultiEngineIconsDrawOrderComponent>()
                .InsertAfter<RandomSlotSoundsComponent, Slot125JackpotComponent>()
                .InsertAfter<AlternativeAutoSpinsSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<Slot125DenominationPanelComponent, AlternativeAutoSpinsSoundComponent>()
                .InsertAfter<InfoTooltipComponent, Slot125DenominationPanelComponent>();
        }
    }
}
