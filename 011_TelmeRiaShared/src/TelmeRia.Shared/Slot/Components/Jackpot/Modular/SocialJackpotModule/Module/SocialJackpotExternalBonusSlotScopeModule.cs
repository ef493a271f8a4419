namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module
{
    using Autofac;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;

    /// <summary>
    /// The slot scope's part of a social jackpot won in an external bonus: the components that keep the spin's social
    /// jackpot bonus and bet for it (the slot's builder adds them).
    /// </summary>
    public class SocialJackpotExternalBonusSlotScopeModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<SocialJackpotBonusDataCachingComponent>().InstancePerLifetimeScope();
            builder.RegisterType<SocialJackpotBetInfoCachingComponent>().InstancePerLifetimeScope();
        }
    }
}
