using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Components.Serialization;
using TelmeRia.Shared.Factory.Bootstrappers.Parameters;
using TelmeRia.Shared.Popups.Paytable;
using TelmeRia.Shared.Slot.Components.MultiEngineHelper;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Serializer;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Booster;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.NudgingFreeSpins;
using TelmeRia.Slot.Components.NudgingFreeSpins.IconNudgers;
using TelmeRia.Slot.Components.PreloaderScreen;
using TelmeRia.Slot.Components.Reels;
using TelmeRia.Slot.Components.Reels.NudgeDown.Minus;
using TelmeRia.Slot.Configuration;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Reels.Configuration;
using TelmeRia.Slot.Serialization;
using TelmeRia.Slot.Slot.Slot143;
using TelmeRia.Slot.Slot.Slot143.SlotSwitching;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot143;
using TelmeRia.Slot.Visitors.Configuration;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot143Builder : MultiEngineGameStateMachineIocBuilder<BootstrapperModules.Slot143BuilderModule>
    {
        public Slot143Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();

            Bootstrapper.InsertAfter<LandedIconComponent, ScaleComponent>()
                .InsertAfter<CompositeLandingAnimatorComponent, LandedIconComponent>()
                .MoveAfter<CommonWildActivatorComponent, CompositeLandingAnimatorComponent>()
                .InsertAfter<WelcomeSoundComponent, CheatArea.Component.ReelsTouchAreaComponent>()
                .InsertAfter<TotalWinAnimationComponent, WelcomeSoundComponent>()
                .InsertAfter<RandomSlotSoundsComponent, TotalWinAnimationComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, RandomSlotSoundsComponent>()
                .InsertAfter<UpperOrderedMultiEngineIconsDrawOrderComponent, AlternativeFreeSpinsBgSoundComponent>()
                .InsertAfter<Slot143FreeSpinsNudgingComponent,ScatterAnimationComponent>()
                .InsertAfter<Slot143FreeSpinsComponent,FreeSpinAnimationComponent>();

        }  
    }
}
