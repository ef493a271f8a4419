/*
 * Registers slot 311's scatter and sticky wild components with Autofac, each as one instance per
 * lifetime scope. Four controllers are registered under the shared feature controller interface,
 * so resolving that interface as a collection yields all four. Three of them take the sound player
 * named RevealScatter. That player is in turn built on the node scene provider of the same name,
 * which holds the "fs_transfer" node id. The named registrations therefore chain from controller
 * to sound player to scene provider.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using TelmeRia.Slot.Slot.Slot237.Progress.Substitute;
using TelmeRia.Slot.Slot.Slot311.Scatter.Icon;

namespace TelmeRia.Slot.Slot.Slot311.Modules
{
    public class Slot311ScattersModule : Module
    {
        /// <summary>
        /// Only used through nameof, which yields the key "RevealScatter" from the member's name,
        /// not from the constant's value.
        /// </summary>
        private static class Sounds
        {
            public const string RevealScatter = "RevealScatter";
        }
        
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot311UpdateStickyWildsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311RemoveSubstitutedScatterIconsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311RemoveStickyWildsComponent>().InstancePerLifetimeScope();
            builder.RegisterType<Slot290IconFeatureProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311IconFeatureCollector>().As<ISlot290IconFeatureCollector>().InstancePerLifetimeScope();
            builder.RegisterType<Slot237SubstituteLogic>().As<ISubstituteLogic>().InstancePerLifetimeScope();
            builder.RegisterType<Slot311StickyWildScatterIconRecoveryController>()
                .As<ISlot290FeatureController>()
                .InstancePerLifetimeScope();

            // WithParameter fills the constructor's sound player parameter with the named
            // registration. Without it Autofac would look for an unnamed one.
            builder.RegisterType<Slot311ScatterIconController>()
                .As<ISlot290FeatureController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(nameof(Sounds.RevealScatter)))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot311StickyWildScatterIconController>()
                .As<ISlot290FeatureController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(nameof(Sounds.RevealScatter)))
                .InstancePerLifetimeScope();               
            
            builder.RegisterType<Slot311AdditionalScatterIconController>()
                .As<ISlot290FeatureController>()
                .WithParameter(ResolvedParameter.ForNamed<ISlot290SoundPlayer>(nameof(Sounds.RevealScatter)))
                .InstancePerLifetimeScope();
      
            
            builder.RegisterType<Slot290IconHolder<Slot311StickyWildControl>>().InstancePerLifetimeScope();
            
            // TypedParameter matches by type, so "fs_holder" fills the constructor's string
            // parameter.
            builder.RegisterType<Slot290PositionedItemSceneHolder>()
                .WithParameter(TypedParameter.From("fs_holder"))
                .InstancePerLifetimeScope();
            
            // This provider is reachable only by its name, which the sound player below asks for.
            builder.RegisterType<Slot290NodeSceneProvider>()
                .WithParameter(TypedParameter.From("fs_transfer"))
                .Named<ISlot290NodeSceneProvider>(nameof(Sounds.RevealScatter))
                .InstancePerLifetimeScope();

            // The name is both the key the controllers ask for and the one used to pick the scene
            // provider.
            builder.RegisterType<Slot290SoundPlayer>()
                .Named<ISlot290SoundPlayer>(nameof(Sounds.RevealScatter))
                .WithParameter(ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(nameof(Sounds.RevealScatter)))
                .InstancePerLifetimeScope();
            
        }
    }
}
