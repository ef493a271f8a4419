using Slots.Slot126.Bootstrapper;
using Slots.Slot126.Bootstrapper.BottomPanel;
using Slots.Slot126.Bootstrapper.ViewModel.Background;
using Slots.Slot126.Bootstrapper.ViewModels.ChilliWild;
using Slots.Slot126.Bootstrapper.ViewModels.CollectItem;
using Slots.Slot126.Components.Background;
using Slots.Slot126.Components.CollectItem;
using Slots.Slot126.Components.CollectItem.CollectCell;
using Slots.Slot126.Components.CollectItem.Pickup;
using Slots.Slot126.Components.CollectItem.Pickup.ViewModel;
using Slots.Slot126.Components.FreeSpin;
using Slots.Slot126.Components.TotalWin;
using Slots.Slot126.Components.Win;
using Slots.Slot126.Popup.AutoSpins;
using TelmeRia.Shared.Slot.Config;
using TelmeRia.Slot.BootstrapperModules;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Ioc;
using TelmeRia.Slot.Ioc.Host;
using TelmeRia.Slot.Ioc.ViewModels.Background;
using TelmeRia.Slot.MultiWildExplode;
using TelmeRia.Slot.Rule;
using TelmeRia.Slot.Multipliers;
using TelmeRia.Slot.Multipliers.Multiplier.WinMultiplier;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot126.UICutomization;
using TelmeRia.Slot.StickyUpFeatureKit.Factory;
using TelmeRia.Slot.StickyUpFeatureKit.Factory.PersistingRandomWilds;
using TelmeRia.Slot.StickyUpFeatureKit.Factory.StickyUp.Cards;

#pragma warning disable 1591
namespace TelmeRia.Slot.Factory.Components
{
    public class Slot126Builder : Slot111Builder<Slot126BuilderModule>
    {
        public Slot126Builder(SlotBootstrapper bootstrapper) : base(bootstrapper)
        {
        }
    }
}
