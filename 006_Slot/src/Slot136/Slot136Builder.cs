using Slots.Slot136.Bootstrapper;
using Slots.Slot136.Bootstrapper.Services.Session;
using Slots.Slot136.Bootstrapper.ViewModel.Background;
using Slots.Slot136.Config;
using Slots.Slot136.Model.LinkedFairy;
using Slots.Slot136.Services.Prizing;
using Slots.Slot136.Services.Step;
using Slots.Slot136.Sound.Winning;
using TelmeRia.Shared.Common.UI.Components.ViewModels.FreeSpin;
using TelmeRia.Shared.Slot.Actions.Animations.TotalWin;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.MultipleEngineRule;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.Services;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Steps;
using TelmeRia.Slot.Slot.Slot136.FreeSpins;
using TelmeRia.Slot.Slot.Slot136.Services.Prizing;
using TelmeRia.Slot.Slot.Slot136.Services.Step;
using TelmeRia.Slot.Slot.Slot136.Sound.Button;
using Monosyne.Scene.Common.Particles;
using V3.Common.Audio;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components {
    public class Slot136Builder : DynamicGameStateMachineIocBuilder<Slot136BuilderModule> {
        public Slot136Builder(SlotBootstrapper bootstrapper) : base(bootstrapper) {
        }

        protected override void AddComponentsInternal() {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.InsertBefore<DeinitializeIconsVideoComponent, FooterSoundComponent>();

            Bootstrapper
                .AddComponent<RandomSlotSoundsComponent>()
                .AddComponent<WelcomeSoundComponent>()
                .AddComponent<TotalWinAnimationComponent>()
                .AddComponent<AdditionalFreeSpinsBgComponent>()
                .AddComponent<AlternativeFreeSpinsBgSoundComponent>()
                .AddComponent<BonusAnimationComponent>();
        }
    }
}
