/*
 * Wires the anticipation services with Autofac, each one per lifetime scope. Two named calculators
 * are registered: "ScatterCalculator" counts with the regular config, and "CashIconCalculator"
 * works one per reel with the super config and the active lines. The calculator provider and the
 * config provider each pick between a regular and a super-free-spins variant by the mode
 * condition. The anticipation controller watches scatter icon indices together with the cash
 * icons. The reel anticipator factory gets the sound model keyed "RegularSounds".
 */
using System.Linq;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309AnticipationModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered first; Autofac resolves the last registration of a service by default, so
            // registrations below replace any it makes for the same services.
            builder.RegisterModule<AnticipationModule>();

            // The default calculator is "ScatterCalculator"; "CashIconCalculator" is used while
            // super-free-spins mode holds.
            builder.Register(c => new Slot309AnticipatorCalculatorProvider(
                    c.Resolve<IConditionProvider>(),
                    c.ResolveNamed<IAnticipatorCalculator>("ScatterCalculator"),
                    c.ResolveNamed<IAnticipatorCalculator>("CashIconCalculator")))
                .As<IAnticipatorCalculatorProvider>()
                .InstancePerLifetimeScope();

            // Resolution fails unless both named configs are registered in the container.
            builder.Register(c => new Slot309AnticipationCalculatorConfigProvider(
                    c.Resolve<IConditionProvider>(),
                    c.ResolveNamed<AnticipationCalculatorConfig>("RegularAnticipationConfig"),
                    c.ResolveNamed<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig")))
                .As<IAnticipationCalculatorConfigProvider>()
                .InstancePerLifetimeScope();

            // The scatter calculator always uses the regular config, whatever the mode.
            builder.Register(
                    c => new ByCountCalculator(c.ResolveNamed<AnticipationCalculatorConfig>(
                            "RegularAnticipationConfig")))
                .Named<IAnticipatorCalculator>("ScatterCalculator")
                .InstancePerLifetimeScope();

            // ToList copies ActiveLinesList when the calculator is built; later edits to the
            // config list do not reach it.
            builder.Register(
                    c => new Slot309OnePerReelWithLinesCalculator(
                        c.ResolveNamed<AnticipationCalculatorConfig>("SuperFreeSpinsAnticipationConfig"),
                        c.Resolve<Slot309Config>().AnticipatorCalculatorConfiguration.ActiveLinesList.ToList()))
                .Named<IAnticipatorCalculator>("CashIconCalculator")
                .InstancePerLifetimeScope();

            // Injects the sound model keyed "RegularSounds" for the IReelSoundModel constructor
            // parameter.
            builder.RegisterType<Slo309AnticipatorFactory>()
                .As<IReelAnticipatorFactory>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // Union keeps order and drops duplicates, for example scatters [10] and cash icons
            // [20, 21, 10] give [10, 20, 21].
            builder.Register(
                    c => new Slot309AnticipationController(
                        c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex).Union(
                            c.Resolve<Slot309Config>().CashIconsConfig.CashIcons).ToList(),
                        c.Resolve<IAnticipatorCalculatorProvider>(),
                        c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
        }
    }
}
