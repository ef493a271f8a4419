/*
 * Registers the rising-wild feature for Slot332: its processor, sound, dim and glow controllers,
 * popup controller, data provider and facade. The facade takes two constructor arguments from
 * named registrations, which must exist elsewhere in the container.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.SpinRequestor;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.Wild.RisingWild;
using System;

namespace TelmeRia.Slot.Slot.Slot332.Module
{
    public class Slot332RisingWildModule : Autofac.Module
    {
        public const String RisingWild = "RisingWild";
        /// <summary>
        /// This is the name of the ISlotActionProvider registration that the facade receives below.
        /// </summary>
        public const string RegularStopActionProvider = "RegularStopActionProvider";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<Slot332RisingWildProcessor>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332WildSoundController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332ReelDimAnimationController>()
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot332ReelGlowAnimationController>()
                .InstancePerLifetimeScope();

            // The popup controller gives a fresh instance per resolve, and the container never
            // disposes it.
            builder.RegisterType<Slot332RisingWildPopupController>()
                .ExternallyOwned();

            builder.RegisterType<Slot332RisingWildDataProvider>()
                .InstancePerLifetimeScope();

            // ResolvedParameter.ForNamed fills the facade's IReelSoundModel parameter from the
            // "RegularSounds" registration and its ISlotActionProvider parameter from
            // RegularStopActionProvider. Resolution throws if either name has no registration.
            builder.RegisterType<Slot332RisingWildControllerFacade>()
                .InstancePerLifetimeScope()
                .WithParameter(ResolvedParameter.ForNamed<IReelSoundModel>("RegularSounds"))
                .WithParameter(ResolvedParameter.ForNamed<ISlotActionProvider>(RegularStopActionProvider));
        }
    }
}
