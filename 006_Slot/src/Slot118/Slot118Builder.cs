using Autofac;
using Slots.Slot118.Bootstrapper;
using Slots.Slot118.Bootstrapper.Host;
using Slots.Slot118.Bootstrapper.ViewModels.Background;
using Slots.Slot118.Components;
using Slots.Slot118.Components.TotalWin;
using Slots.Slot118.Components.ViewModels;
using Slots.Slot118.Components.WildWinEffect;
using Slots.Slot118.Model;
using Slots.Slot118.Win;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Shared.Slot.Components.Sounds;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.Utils;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.CheatArea.Component;
using TelmeRia.Slot.Components.Background.AdditionalSpinsBackground;
using TelmeRia.Slot.Components.Controls;
using TelmeRia.Slot.Components.Controls.State;
using TelmeRia.Slot.Components.CustomGameMap;
using TelmeRia.Slot.Components.Custom141;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.InfoBar;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.SpecialPositionMultiplier;
using TelmeRia.Slot.Multipliers.Multiplier.WinMultiplier;
using TelmeRia.Slot.MultiWildExplode;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.Services;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot118.AdditionalDeck.Controls;
using TelmeRia.Slot.Slot.Slot118.AdditionalDeck.Finish;
using TelmeRia.Slot.Slot.Slot118.AdditionalDeck.Sound;
using TelmeRia.Slot.Slot.Slot118.Model.SpecialConfigConverter;
using TelmeRia.Slot.Slot.Slot118.Rule;
using TelmeRia.Slot.Slot.Slot118.TotalWin;
using TelmeRia.Slot.StickyUpFeatureKit.Factory.Components;
using TelmeRia.Slot.TwinSpin.Factory.Builder;
using Monosyne.Core;
using Monosyne.Scene.Common.System;
using Slots.Slot118.Bootstrapper.Host.SpinButton;
using Slots.Slot118.Bootstrapper.ViewModels.BottomPanel;
using Slots.Slot118.Components.ExpandingReels;
using Slots.Slot118.Components.Rule;
using Slots.Slot118.Components.Watermelon;
using Slots.Slot118.Win.PaidGameWins;
using static TelmeRia.Slot.Slot.Slot118.AdditionalDeck.Controls.AdditionalDeckControlsStateModelConverterAdapter;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot118Builder : Slot118Builder<BootstrapperModules.Slot118BuilderModule>
    {
        public Slot118Builder(SlotBootstrapper bootstraper) : base(bootstraper)
        {
        }
    }
}
