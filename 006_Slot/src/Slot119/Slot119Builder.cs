using Autofac;
using Slots.Slot119.Bootstrapper;
using Slots.Slot119.Bootstrapper.ViewModels.Background;
using Slots.Slot119.Components;
using Slots.Slot119.Components.Background;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Common.UI.Components.ViewModels.BonusFeatureHighlight.SubUi;
using TelmeRia.Shared.Common.UI.Components.ViewModels.FreeSpin;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.Actions.Animations;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Control;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Utils;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.Components.CustomGameMap;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Card.Animation;
using TelmeRia.Slot.MultipleEngineRule;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.ScreenMultiplier;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot110;
using TelmeRia.Slot.Slot.Slot119;
using TelmeRia.Slot.Slot.Slot119.FreeSpins;
using TelmeRia.Slot.Slot.Slot119.Jackpot;
using TelmeRia.Slot.Slot.Slot119.Jackpot.UiController;
using TelmeRia.Slot.Slot.Slot119.Model;
using TelmeRia.Slot.Slot.Slot119.Sounds.Winning;
using TelmeRia.Slot.Slot.Slot119.Skip;
using TelmeRia.Slot.Slot.Slot119.Win;
using TelmeRia.Slot.StickyUpFeatureKit.Factory;
using TelmeRia.Slot.StickyUpFeatureKit.Factory.StickyUp;
using TelmeRia.Slot.StickyUpFeatureKit.Factory.StickyUp.Cards;
using Monosyne.Scene.Common.Cameras;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.Engine;
using Monosyne.Scene.Common.EngineProvider;
using Monosyne.Scene.Common.FloatingAnchor;
using Monosyne.Scene.Common.Reels;
using Monosyne.Scene.Common.Reels.Display;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline;
using Monosyne.Scene.V3.Coastline.CoordinateTransform;
using Monosyne.Scene.V3.Test.Unity.Particles.GPU;
using Slots.Slot110.Sharp.FreeSpins.Animation.Animations.LinkedCard;
using Slots.Slot110.Sharp.FreeSpins.Animation.Engine.Card;
using Slots.Slot110.Sharp.FreeSpins.Animation.Engine.Tutorial;
using Slots.Slot119.Config;
using Slots.Slot119.Sounds;
using Slots.Slot119.Sounds.Model;
using Slots.Slot119.Sounds.Winning;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot119Builder<TModule> : MultiEngineGameStateMachineIocBuilder<TModule> where TModule : MultiEngineComponentsBuilderModule, new()
    {
        public Slot119Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {            
        }
        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            
            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .InsertAfter<Slot119JackpotComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<TotalWinAnimationComponent, PopupEventSenderComponent>()
                .InsertAfter<Slot119ProgressiveComponent, ReelsTouchAreaComponent>()
                .InsertAfter<MultiEngineIconsDrawOrderComponent, Slot119ProgressiveComponent>()
                .InsertAfter<RandomSlotSoundsComponent, MultiEngineIconsDrawOrderComponent>()
                .InsertAfter<Slot119WelcomeSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<InfoTooltipComponent, Slot119WelcomeSoundComponent>();
        }
    }
    
    public class Slot119Builder : Slot119Builder<Slot119BuilderModule>
    {
        public Slot119Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
