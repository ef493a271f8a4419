using Slots.Slot121.Bootstrapper;
using Slots.Slot121.Bootstrapper.ViewModels.Background;
using Slots.Slot121.Bootstrapper.ViewModels.BottomPanel;
using Slots.Slot121.Common.UI.Model.FeatureSound;
using Slots.Slot121.Components;
using Slots.Slot121.Config;
using Slots.Slot121.Model;
using Slots.Slot121.Sound.Scatter.FreeSpins;
using TelmeRia.Shared.Common.UI.Components.ViewModels;
using TelmeRia.Shared.Common.UI.Components.ViewModels.BonusFeatureHighlight.SubUi;
using TelmeRia.Shared.Common.UI.Controls.Popup.StartFreeGame;
using TelmeRia.Shared.Common.UI.Sound.Bonus;
using TelmeRia.Shared.Common.UI.TotalWinAnimation;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Result.Effects;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Presenter.Background;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Shared.Slot.Utils;
using TelmeRia.Slot;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Common.UI.Model.Tooltip;
using TelmeRia.Slot.Common.UI.View.Background.Video;
using TelmeRia.Slot.Common.UI.View.InfoBar;
using TelmeRia.Slot.Components.Background;
using TelmeRia.Slot.Components.Controls.Spin;
using TelmeRia.Slot.Components.CustomGameMap.StatePrototype.State;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Components.Wild;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.Presenters;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.MultiWildExplode;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.ScreenMultiplier;
using TelmeRia.Slot.Multipliers.Multiplier.WinMultiplier;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.WinLine.Service;
using TelmeRia.Slot.Slot.Slot121.FreeSpins;
using TelmeRia.Slot.Slot.Slot121.SwitchableGameMap;
using TelmeRia.Slot.Slot.Slot121.SwitchableGameMap.StatePrototype.State;
using TelmeRia.Slot.Slot.Slot121.WinMultipliers;
using TelmeRia.Slot.Slot.Slot121.WinMultipliers.State;
using Monosyne.Scene.Common.ContentVisibility;
using Monosyne.Scene.Common.Cloud;
using Monosyne.Scene.Common.Fx;
using Monosyne.Scene.Common.Particles;
using Monosyne.Scene.Common.Reels.Particles;
using Monosyne.Scene.Common.Reels.Particles.ScatterParticles;
using Monosyne.Scene.Common.System;
using Monosyne.Scene.V3.Coastline.Prefab.Meta;
using Monosyne.Scene.V3.Test.Unity.Particles.GPU;
using V3.Common.Audio;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot121Builder : DynamicGameStateMachineIocBuilder<Slot121BuilderModule>
    {
        public Slot121Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }

        protected override void AddComponentsInternal()
        {
            base.AddComponentsInternal();

            Bootstrapper.RemoveComponent<CommonWildActivatorComponent>();
            Bootstrapper.MoveBefore<FooterComponent, FooterSoundComponent>();
            Bootstrapper.InsertAfter<DefaultIconsDrawOrderComponent, PopupEventSenderComponent>()
                .InsertAfter<TotalWinAnimationComponent, ReelsTouchAreaComponent>()
                .InsertAfter<AlternativeFreeSpinsBgSoundComponent, TotalWinAnimationComponent>();
            Bootstrapper.AddComponent<WelcomeSoundComponent>();
        }
    }
}
