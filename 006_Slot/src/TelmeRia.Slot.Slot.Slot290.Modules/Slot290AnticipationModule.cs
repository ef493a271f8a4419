/*
 * Registers this slot's anticipation services with Autofac, each kept once per lifetime scope. The
 * controller is built by hand from the scatter icon indices and from the calculator and provider
 * registered just before it. The reel anticipator factory takes the character landing icons and
 * the regular reel sounds from services registered elsewhere.
 */
using Autofac;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot290.Anticipation;
using ReelsEngine;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    public class Slot290AnticipationModule : Autofac.Module
    {
        protected override void Load(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<AnticipationComponent>()
                .InstancePerLifetimeScope();

            builder.RegisterType<AnticipationProvider>()
                .As<IAnticipationProvider>()
                .InstancePerLifetimeScope();

            builder.RegisterType<OnePerReelCalculator>()
                .As<IAnticipatorCalculator>()
                .InstancePerLifetimeScope();

            // Each scatter icon is reduced to its IconIndex, so the controller receives plain
            // indices. Resolving IAnticipatorCalculator here yields the OnePerReelCalculator
            // registered above.
            builder.Register<AnticipationController>(c => new AnticipationController(
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex),
                    c.Resolve<IAnticipatorCalculator>(),
                    c.Resolve<IAnticipationProvider>()
                )
            )
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();

            // ResolveNamed fails unless some module registers an IReelSoundModel under the name
            // "RegularSounds".
            builder.Register(c => new Slot290AnticipatorFactory(
                c.Resolve<ISlotUiControlFactory>(),
                c.Resolve<IReelEngine>(),
                c.Resolve<ISlotSceneProvider>(),
                c.Resolve<ILandingIconsConfig>().LandingIcons[LandingIconType.CHARACTER],
                c.ResolveNamed<IReelSoundModel>("RegularSounds")))
            .As<IReelAnticipatorFactory>()
            .InstancePerLifetimeScope();
        }
    }
}
