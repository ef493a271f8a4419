/*
 * Autofac module for the slot services. It registers the task-helper wrapper per lifetime scope,
 * and registers the global configuration service, the level and extra-win services and their two
 * fallback services as single instances.
 */
using Autofac;
using TelmeRia.Shared.Services.ExtraWin;
using TelmeRia.Shared.Services.Level;
using TelmeRia.Shared.Maas.Services;
using Slots.Common.Helpers;

namespace TelmeRia.Shared.Services
{
    public class SlotServicesModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each lifetime scope gets its own TaskHelperWrapper. A singleton below that depends
            // on it, such as SlotLevelService, keeps whichever instance it was built with for the
            // container's life.
            builder.RegisterType<TaskHelperWrapper>()
                .As<ITaskHelperWrapper>()
                .InstancePerLifetimeScope();
            builder.RegisterType<MaasGlobalConfigurationService>()
                .As<IMaasGlobalConfigurationService>()
                .SingleInstance();
            
            builder.RegisterType<SlotLevelService>()
                .As<ISlotLevelService>()
                .SingleInstance();
            builder.RegisterType<SlotExtraWinService>()
                .As<ISlotExtraWinService>()
                .SingleInstance();
            
            builder.RegisterType<LevelInfoFallbackService>()
                .As<ILevelInfoFallbackService>()
                .SingleInstance();
            builder.RegisterType<ExtraWinFallbackService>()
                .As<IExtraWinFallbackService>()
                .SingleInstance();
        }
    }
}
