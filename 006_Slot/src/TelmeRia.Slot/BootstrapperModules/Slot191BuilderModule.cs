using Autofac;
using TelmeRia.Slot.Slot.Slot124;
using TelmeRia.Slot.Slot.Slot190;
using TelmeRia.Slot.Slot.Slot191;

namespace TelmeRia.Slot.BootstrapperModules
{
    /// <summary>
    /// Slot 191's module: slot 190's, with what its builder adds: the dimmed icons of its respins, the nudging of the
    /// free spins' nudging icon and the scatter minigame that chooses free spins or respins.
    /// </summary>
    public class Slot191BuilderModule : Slot190BuilderModule
    {
        protected override int SubGameId => 191;

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.Register(c => new Slot191DimmedIconsComponent(Slot190Constants.RegularIconIds)).InstancePerLifetimeScope();
            builder.RegisterType<Slot190IconOperationsComponent>().As<IIconOperationsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<NullSlotActionsHelper>().As<ISlotActionsHelper>().InstancePerLifetimeScope();
            builder.Register(c => new Slot124OrdinaryNudgingComponent(c.Resolve<IIconOperationsComponent>(), c.Resolve<ISlotActionsHelper>(),
                new[] { Slot190Constants.FreeSpinsNudgingIconIndex })).InstancePerLifetimeScope();
            builder.Register(c => new Slot191RespinFreeSpinScatterMinigameComponent(Slot190Constants.MinigameScatterIcon,
                Slot190Constants.ScatterCountToFreeSpins, Slot190Constants.ScatterCountToRespins, c.Resolve<Slots.Common.StagesBase.IStageHolder>()))
                .InstancePerLifetimeScope();
        }
    }
}
