/*
 * Registers with Autofac the pipeline that places scatter counter items and icons on the reels. A
 * positioned-item controller named "ScatterCounters" combines a counter calculator with a scatter
 * icon processor. That processor draws on two named scene holders, one for counters and one for
 * icons, plus a landing sound player built over a node scene provider. The component that clears
 * counters receives the same Counters holder, so within one lifetime scope it clears the items the
 * processor placed there.
 */
using Autofac;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.FreeSpins.Counter;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot290.Scatter;
using TelmeRia.Slot.Slot.Slot290.Scatter.Component;
using TelmeRia.Slot.Slot.Slot290.Utils.Node;
using TelmeRia.Slot.Slot.Slot290.Utils.Sound;
using Slots.Common.Machines.Resources;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
    public class Slot290ScatterCounterModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Slot290IconCounterFactory>().InstancePerLifetimeScope();

            // A lambda is used because the constructor takes two Slot290PositionedItemSceneHolder
            // arguments that must be different named instances. The argument order has to follow
            // the constructor's parameter order.
            builder
                .Register(c => new Slot290ScatterIconProcessor(c.Resolve<Slot290CounterController>(),
                                                               c.Resolve<Config.Regular.Slot290RegularConfig>(),
                                                               c.Resolve<Config.FreeSpins.Slot290FreeSpinsConfig>(),
                                                               c.Resolve<Slot290IconCounterFactory>(),
                                                               c.ResolveNamed<Slot290PositionedItemSceneHolder>(Holders.Counters),
                                                               c.ResolveNamed<Slot290PositionedItemSceneHolder>(Holders.Icons),
                                                               c.Resolve<ISlotUiControlFactory>(),
                                                               c.ResolveNamed<ISlot290SoundPlayer>(Sounds.ScattedLanded),
                                                               c.Resolve<IMultiReelsConfigs>(),
                                                               c.Resolve<TelmeRia.Core.IReelEngine>()))
                .Named<ISlot280PositionedItemProcessor>("ScatterCounters")
                .InstancePerLifetimeScope();

            // Registered as itself and under the "ScatterCounters" name. Both give one instance
            // per scope.
            builder.RegisterType<Slot290IconCounterCalculator>().AsSelf().Named<ISlot280PositionedItemCalculator>("ScatterCounters").InstancePerLifetimeScope();

            // The literal "ScatterCounters" must match the names on the processor and the
            // calculator above, or these named parameters fail to resolve.
            builder
                .RegisterType<Slot280PositionedItemController>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot280PositionedItemCalculator>("ScatterCounters"))
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot280PositionedItemProcessor>("ScatterCounters"))
                .Named<Slot280PositionedItemController>("ScatterCounters")
                .InstancePerLifetimeScope();

            // Because the Counters holder is scoped, this component gets the same instance the
            // processor receives.
            builder
                .RegisterType<Slot290ClearScatterCountersComponent>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<Slot290PositionedItemSceneHolder>(Holders.Counters))
                .InstancePerLifetimeScope();

            // "fs_count_holder" is passed to the holder's string constructor parameter. It can
            // only be reached by the Counters name.
            builder
                .RegisterType<Slot290PositionedItemSceneHolder>()
                .WithParameter(TypedParameter.From("fs_count_holder"))
                .Named<Slot290PositionedItemSceneHolder>(Holders.Counters)
                .InstancePerLifetimeScope();

            // Second holder of the same type, told apart by the Icons name and built with
            // "fs_trigger_holder".
            builder
                .RegisterType<Slot290PositionedItemSceneHolder>()
                .WithParameter(TypedParameter.From("fs_trigger_holder"))
                .Named<Slot290PositionedItemSceneHolder>(Holders.Icons)
                .InstancePerLifetimeScope();

            builder
                .RegisterType<Slot290NodeSceneProvider>()
                .WithParameter(TypedParameter.From("icon_1_win"))
                .Named<ISlot290NodeSceneProvider>(Sounds.ScattedLanded)
                .InstancePerLifetimeScope();

            // The player named ScattedLanded plays through the "icon_1_win" scene provider
            // registered just above. The processor resolves it by that name.
            builder.RegisterType<Slot290SoundPlayer>()
                .WithParameter(Autofac.Core.ResolvedParameter.ForNamed<ISlot290NodeSceneProvider>(Sounds.ScattedLanded))
                .Named<ISlot290SoundPlayer>(Sounds.ScattedLanded)
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// nameof gives the registration names "Counters" and "Icons" for the two scene holders.
        /// </summary>
        private static class Holders
        {
            public const string Counters = nameof(Counters);
            public const string Icons = nameof(Icons);
        }

        private static class Sounds
        {
            public const string ScattedLanded = nameof(ScattedLanded);
        }
    }
}
