using System.Linq;
using Autofac;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Factory;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Slot.Slot.Slot204;
using TelmeRia.Slot.Slot.Slot204.Icon;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky;
using TelmeRia.Slot.Slot.Slot204.Icon.Sticky.Control;
using TelmeRia.Slot.Slot.Slot204.Jackpot;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.Slot125.Config;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 204's module: slot 137's, with slot 204's reel engines (Slot204SlotParams: the giant reel of its free
    /// spins), its config (Slot204Config: free spins slot mode 2, the states of its jackpot icons) and the components
    /// its builder adds: the sticky icons over the reels (slot 137's moon and jackpot icons), the giant reel's sticky
    /// icon (the giant moon and jackpot icons), the dimmed regular icons and its jackpot tooltip.
    /// </summary>
    public class Slot204BuilderModule : Slot137BuilderModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => PostConstructionFactory.Create(() => new Slot204SlotParams())).As<IGraphicsSlotParams>().InstancePerLifetimeScope();
            builder.Register(c => c.Resolve<ISlotConfigManager>().LoadCustomConfig<Slot204Config>(c.Resolve<ICurrentSlotIdStorage>().CurrentSlotId)).AsSelf()
                .As<Slot137Config, ISlot137Config, IJackpotConfig>().As<ISlotSwitcherConfig, ISlot204JackpotIconStates>()
                .InstancePerLifetimeScope();

            builder.Register(c => new Slot204OverlayStickyIconComponent<Slot204RegularStickyIconControl>(
                    Slot137Constants.MoonStickyIconsIds.Concat(Slot137Constants.JackpotStickyIconsIds)))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot204GiantStickyIconComponent(
                    Slot204Constants.GiantMoonIconIds.Concat(Slot204Constants.GiantJackpotIconIds)))
                .InstancePerLifetimeScope();
            builder.Register(c => new Slot204DimmedIconsComponent(Slot204Constants.RegularIconIds)).InstancePerLifetimeScope();
            builder.Register(c => new Slot204JackpotTooltipComponent(c.Resolve<ITouchAreaProvider>())).InstancePerLifetimeScope();
        }
    }
}
