/*
 * Registers the Slot290 feature-bet pieces: an indicator controller, a panel controller reused
 * from Slot273, an indicator button, a set of indicator components and a bet manager taken from
 * Slot221. Each is created once per lifetime scope.
 */
using Autofac;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Slot.Slot.Slot221.FeatureBet;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;
using TelmeRia.Slot.Slot.Slot290.FeatureBet;
using TelmeRia.Slot.Slot.Slot290.FeatureBet.Component;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    public class Slot290FeatureBetModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot290FeatureBetIndicatorController>()
                .InstancePerLifetimeScope();
            
            builder.RegisterType<Slot273FeatureBetPanelController>()
                .InstancePerLifetimeScope();
            
            // The container sees this button only as ISlot290FeatureBetIndicatorButtonListener, so
            // the concrete button type is not resolvable by itself.
            builder.RegisterType<Slot290FeatureBetIndicatorButton>()
                .As<ISlot290FeatureBetIndicatorButtonListener>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot290IndicatorInitComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot290FeatureBetUpdatedComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot290IndicatorPressListenerComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot290IndicatorAutoSpinEventsComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot290IndicatorButtonListenComponent>()
                .InstancePerLifetimeScope();
                
            builder.RegisterType<Slot290IndicatorButtonStopListenComponent>()
                .InstancePerLifetimeScope();

            // One instance per scope serves all three services. Code asking for
            // FeatureBetFeatureManager, GameFeatureManager or Slot221BetManager gets the same
            // object and sees the same state.
            builder.RegisterType<Slot221BetManager>()
                .As<FeatureBetFeatureManager>()
                .As<GameFeatureManager>()
                .AsSelf()
                .InstancePerLifetimeScope();
        }
    }
}
