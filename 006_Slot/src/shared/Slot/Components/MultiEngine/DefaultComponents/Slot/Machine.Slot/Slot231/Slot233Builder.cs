using TelmeRia.Shared;
using TelmeRia.Shared.BootstrapperModules;
using TelmeRia.Shared.Popups.ExtraWin.Components;
using TelmeRia.Shared.Slot.Components.FreeSpins;
using TelmeRia.Shared.Slot.Components.FreeSpins.MultipliersCollector;
using TelmeRia.Shared.Slot.Components.FreeSpins.MultipliersCollector.AnimationPlayer;
using TelmeRia.Shared.Slot.Components.FreeSpins.MultipliersCollector.SceneSwitcher;
using TelmeRia.Shared.Slot.Components.FreeSpins.MultipliersCollector.SoundPlayer;
using TelmeRia.Shared.Slot.Components.Multiplier.PanelBehaviour;
using TelmeRia.Shared.Slot.Components.Rapids;
using TelmeRia.Shared.Slot.Components.Rapids.Animation;
using TelmeRia.Shared.Slot.Components.Rapids.AnimationPlayer;
using TelmeRia.Shared.Slot.Components.Rapids.DataProvider;
using TelmeRia.Shared.Slot.Components.Rapids.LightningBehaviour;
using TelmeRia.Shared.Slot.Components.Rapids.SoundPlayer;
using TelmeRia.Shared.Slot.Factory.Components;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.EnvironmentComponents;

namespace TelmeRia.Slot.Factory.Components
{
    public class Slot233Builder : Slot189Builder<Slot233BuilderModule>

    {
        public Slot233Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
