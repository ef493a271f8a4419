/*
 * Wires scatter anticipation into the container. It adds the shared anticipation module, a
 * continuous calculator set up from the free spins anticipation settings, an anticipator factory
 * with the regular sounds, and the controller that joins these with the scatter icon indices.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Calculator;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;
using TelmeRia.Slot.Slot.Slot261.Anticipation;
using TelmeRia.Slot.SlotCommon;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot288.Modules
{
    /// <summary>The reel anticipation of slot 288 on its scatters: 261's anticipators, as 292's anticipation module gives them.</summary>
    public class Slot288AnticipationModule : Module
    {
        /// <summary>
        /// Key that ties the calculator registration to the controller's named resolve. Both use
        /// this one constant, so the two cannot drift apart.
        /// </summary>
        private const string ScatterCalculator = nameof(ScatterCalculator);

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<AnticipationModule>();

            // Registered both as the default IAnticipatorCalculator and under the named key. Its
            // config is resolved by the registration name "FreeSpinsAnticipationCalculatorConfig".
            builder.RegisterType<ContinuousCalculator>()
                .As<IAnticipatorCalculator>()
                .Named<IAnticipatorCalculator>(ScatterCalculator)
                .WithParameter(ResolvedParameter.ForNamed<AnticipationCalculatorConfig>("FreeSpinsAnticipationCalculatorConfig"))
                .InstancePerLifetimeScope();

            builder.RegisterType<Slot261AnticipatorFactory>()
                .As<IReelAnticipatorFactory>()
                .WithParameter(ResolvedParameter.ForKeyed<IReelSoundModel>("RegularSounds"))
                .InstancePerLifetimeScope();

            // The scatter icon indices are taken from the graphics params, converted from each
            // scatter icon's IconIndex.
            builder.Register(c => new AnticipationController(
                    c.Resolve<IGraphicsSlotParams>().ScatterIcons.ToConvertedList(i => i.IconIndex),
                    c.ResolveNamed<IAnticipatorCalculator>(ScatterCalculator),
                    c.Resolve<IAnticipationProvider>()))
                .As<IAnticipationController>()
                .InstancePerLifetimeScope();
        }
    }
}
