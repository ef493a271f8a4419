/*
 * Autofac module that wires the sticky-icon logic for regular re-spins. One position calculator is
 * shared by three icon movement controllers, one for each sticky icon holder (4, 5 and 6). Each
 * movement controller feeds its own sticky reel controller, and the three reel controllers are
 * combined into one composite exposed as the named IStickyIconController.
 * Slot409StickyIconsController takes that composite together with an icon setter, a price
 * provider, an icon data provider, the icons config and the popup manager. Every registration is
 * instance per lifetime scope, so each scope builds one of each.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409StickyRegularRsLogicModule : Autofac.Module
    {
        /// <summary>
        /// Keys used both to register and to resolve the named services below. The three
        /// EngineIndex keys name the per-holder reel controllers that the composite collects.
        /// </summary>
        public const string StickyRegularReSpins = nameof(StickyRegularReSpins);
        public const string StickyScatterRegularReSpinsEngineIndex1 = nameof(StickyScatterRegularReSpinsEngineIndex1);
        public const string StickyScatterRegularReSpinsEngineIndex2 = nameof(StickyScatterRegularReSpinsEngineIndex2);
        public const string StickyScatterRegularReSpinsEngineIndex3 = nameof(StickyScatterRegularReSpinsEngineIndex3);

        protected override void Load(ContainerBuilder builder)
        {
            // All of this module's registrations are made in RegisterStickyLogic.
            base.Load(builder);
            RegisterStickyLogic(builder);
        }

        private void RegisterStickyLogic(ContainerBuilder builder)
        {
            // The calculator receives the int 4. Each movement controller resolves it by the name
            // StickyRegularReSpins, so within one scope all three share a single instance.
            builder.RegisterType<Slot409RegularRsStickyPositionCalculator>()
                .WithParameter(TypedParameter.From(4))
                .Named<ISlotStickyPositionCalculator>(StickyRegularReSpins)
                .InstancePerLifetimeScope();

            // A TypedParameter fills constructor parameters of its type, so the int gets 0 and the
            // string names holder 4. The movement controller is keyed "4" through 4.ToString(),
            // and the reel controller below resolves it by that key.
            builder.RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter
                    .ForNamed<ISlotStickyPositionCalculator>(StickyRegularReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_4"))
                .Named<IIconMovementController>(4.ToString())
                .InstancePerLifetimeScope();

            // Reel controller for index 4, wired to movement controller "4". AsSelf plus the name
            // lets it be resolved directly or by StickyScatterRegularReSpinsEngineIndex1.
            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(4))
                .WithParameter(ResolvedParameter
                    .ForNamed<IIconMovementController>(4.ToString()))
                .AsSelf()
                .Named<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex1)
                .InstancePerLifetimeScope();

            // Same wiring as holder 4, for holder 5 under the key "5".
            builder.RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter
                    .ForNamed<ISlotStickyPositionCalculator>(StickyRegularReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_5"))
                .Named<IIconMovementController>(5.ToString())
                .InstancePerLifetimeScope();

            // Reel controller for index 5, keyed StickyScatterRegularReSpinsEngineIndex2.
            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(5))
                .WithParameter(ResolvedParameter
                    .ForNamed<IIconMovementController>(5.ToString()))
                .AsSelf()
                .Named<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex2)
                .InstancePerLifetimeScope();

            // Same wiring again, for holder 6 under the key "6".
            builder.RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter
                    .ForNamed<ISlotStickyPositionCalculator>(StickyRegularReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_6"))
                .Named<IIconMovementController>(6.ToString())
                .InstancePerLifetimeScope();

            // All three reel controllers also register AsSelf, so under Autofac's default an
            // unnamed resolve of DefaultStickyIconsReelController returns this last one, index 6.
            builder.RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(6))
                .WithParameter(ResolvedParameter
                    .ForNamed<IIconMovementController>(6.ToString()))
                .AsSelf()
                .Named<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex3)
                .InstancePerLifetimeScope();

            // Registered by concrete type only; the controller below resolves it unnamed.
            builder.RegisterType<Slot409StickyPriceProvider>()
                .InstancePerLifetimeScope();

            // Built by a lambda so each argument is chosen explicitly. The icon setter is taken by
            // the key "RegularReSpins", and the sticky controller by StickyRegularReSpins, which
            // is the composite registered at the end of this method. Resolution happens later, so
            // the later registration is still found.
            builder.Register(c => new Slot409StickyIconsController(
                    c.ResolveNamed<ISlot409RsIconSetter>("RegularReSpins"),
                    c.Resolve<Slot409StickyPriceProvider>(),
                    c.Resolve<Slot356StickyIconDataProvider>(),
                    c.ResolveNamed<IStickyIconController>(StickyRegularReSpins), 
                    c.Resolve<Slot409IconsConfig>(),
                    c.Resolve<IMachineOpenPopupManager>()))
                .Named<Slot409StickyIconsController>(StickyRegularReSpins)
                .InstancePerLifetimeScope();

            // Gets the sticky icon indexes from the icons config, plus the spin and start-game
            // response providers. It is registered unnamed, which matches how the controller above
            // resolves it.
            builder.Register(c => new Slot356StickyIconDataProvider(
                    c.Resolve<Slot409IconsConfig>().AllStickyIconIndexes,
                    c.Resolve<IResponseProvider<SpinResponse>>(),
                    c.Resolve<IStartGameResponseProvider>()))
                .InstancePerLifetimeScope();

            // Composite over the three named reel controllers in holder order 4, 5, 6. It is
            // registered as itself, as the named IStickyIconController that the controller above
            // needs, and under its own type by the same name.
            builder.Register(c => new DefaultStickyIconsCompositeReelController(new[]
                {
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex1),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex2),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterRegularReSpinsEngineIndex3)
                }))
                .AsSelf()
                .Named<IStickyIconController>(StickyRegularReSpins)
                .Named<DefaultStickyIconsCompositeReelController>(StickyRegularReSpins)
                .InstancePerLifetimeScope();
        }
    }
}
