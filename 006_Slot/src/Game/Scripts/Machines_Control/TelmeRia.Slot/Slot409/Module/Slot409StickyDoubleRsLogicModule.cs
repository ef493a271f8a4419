/*
 * Registers with Autofac the sticky-icon parts used during double re-spins: one shared sticky
 * position calculator, six reel slots and a composite controller over them. Each reel slot pairs
 * an icon movement controller, which gets the calculator and a holder name
 * "sticky_icons_holder_N", with a DefaultStickyIconsReelController that gets the integer N and
 * that movement controller, for N from 7 to 12. The composite collects the six reel controllers
 * and is what Slot409StickyIconsController receives as its IStickyIconController. Every
 * registration is InstancePerLifetimeScope, so all resolutions within one scope share the same
 * instances.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409StickyDoubleRsLogicModule : Autofac.Module
    {
        /// <summary>
        /// Shared key for the position calculator, for the composite (as IStickyIconController and
        /// as its own type) and for Slot409StickyIconsController; renaming it changes all of these
        /// lookups together.
        /// </summary>
        public const string StickyDoubleReSpins = "StickyDoubleReSpins";

        /// <summary>
        /// Each of these six keys ties one movement controller registration to the reel controller
        /// that resolves it, so both members of a pair must use the same key.
        /// </summary>
        public const string StickyScatterDoubleReSpinsEngineIndex1 = "StickyScatterDoubleReSpinsEngineIndex1";
        public const string StickyScatterDoubleReSpinsEngineIndex2 = "StickyScatterDoubleReSpinsEngineIndex2";
        public const string StickyScatterDoubleReSpinsEngineIndex3 = "StickyScatterDoubleReSpinsEngineIndex3";
        public const string StickyScatterDoubleReSpinsEngineIndex4 = "StickyScatterDoubleReSpinsEngineIndex4";
        public const string StickyScatterDoubleReSpinsEngineIndex5 = "StickyScatterDoubleReSpinsEngineIndex5";
        public const string StickyScatterDoubleReSpinsEngineIndex6 = "StickyScatterDoubleReSpinsEngineIndex6";


        /// <summary>
        /// Calls the base Load first and then adds every registration; nothing is resolved here, so
        /// the order of registrations below does not matter for resolution.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            RegisterStickyLogic(builder);
        }

        
        /// <summary>
        /// Registrations that refer to other components by name or type, such as the composite or
        /// the icons controller, are resolved only when first requested, so they may appear before
        /// or after the registrations they depend on.
        /// </summary>
        private void RegisterStickyLogic(ContainerBuilder builder)
        {
            #region DoubleReSpins


            #region Reels

            

            // index 1
            builder
                .RegisterType<Slot409DoubleRsStickyPositionCalculator>()
                .Named<ISlotStickyPositionCalculator>(StickyDoubleReSpins)
                .InstancePerLifetimeScope()
                .WithParameter(TypedParameter.From(7));
            
            // TypedParameter matches by parameter type, so the 0 goes to the constructor's int
            // parameter and the holder string to its string parameter; the calculator is the
            // single shared StickyDoubleReSpins instance for the scope, not one per reel.
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_7"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex1)
                .InstancePerLifetimeScope();
            
            // Registered both AsSelf and by name; each of the six reel registrations adds an
            // unnamed DefaultStickyIconsReelController service, and Autofac gives the last one
            // (the 12 variant) when that type is resolved without a name.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(7))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex1))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex1)
                .InstancePerLifetimeScope();
            
            // index 2
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_8"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex2)
                .InstancePerLifetimeScope();
            
            // Same pattern as index 1, with integer 8 and the movement controller named for index
            // 2.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(8))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex2))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex2)
                .InstancePerLifetimeScope();
            
            // index 3
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_9"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex3)
                .InstancePerLifetimeScope();
            
            // Same pattern with integer 9 and the index 3 movement controller.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(9))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex3))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex3)
                .InstancePerLifetimeScope();
            
            // index 4
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_10"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex4)
                .InstancePerLifetimeScope();
            
            // Same pattern with integer 10 and the index 4 movement controller.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(10))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex4))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex4)
                .InstancePerLifetimeScope();
            
            // index 5
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_11"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex5)
                .InstancePerLifetimeScope();
            
            // Same pattern with integer 11 and the index 5 movement controller.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(11))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex5))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex5)
                .InstancePerLifetimeScope();
            
            // index 6
            builder
                .RegisterType<ReelsAreaIconMovementWithCalculatorController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISlotStickyPositionCalculator>(StickyDoubleReSpins))
                .WithParameter(TypedParameter.From("sticky_icons_holder_12"))
                .Named<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex6)
                .InstancePerLifetimeScope();
            
            // Last reel pair, with integer 12; its movement controller uses holder
            // "sticky_icons_holder_12", keeping holder suffix and reel integer equal as in the
            // other five pairs.
            builder
                .RegisterType<DefaultStickyIconsReelController>()
                .WithParameter(TypedParameter.From(12))
                .AsSelf()
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(StickyScatterDoubleReSpinsEngineIndex6))
                .Named<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex6)
                .InstancePerLifetimeScope();
            #endregion
            
            
            // Built by an explicit lambda, so arguments are passed in constructor order rather
            // than matched by Autofac. The icon setter is looked up by the literal name
            // "DoubleReSpins", not the StickyDoubleReSpins constant, so its registration must use
            // that exact string. The sticky controller argument resolves to the composite
            // registered below.
            builder
                .Register(c => new Slot409StickyIconsController(
                    c.ResolveNamed<ISlot409RsIconSetter>("DoubleReSpins"),
                    c.Resolve<Slot409StickyPriceProvider>(),
                    c.Resolve<Slot356StickyIconDataProvider>(),
                    c.ResolveNamed<IStickyIconController>(StickyDoubleReSpins),
                    c.Resolve<Slot409IconsConfig>(), c.Resolve<IMachineOpenPopupManager>()))
                .Named<Slot409StickyIconsController>(StickyDoubleReSpins)
                .InstancePerLifetimeScope();
            
            // Registered under its own type without a name, which is how the icons controller
            // above resolves it. Its sticky icon indexes are read from Slot409IconsConfig when the
            // provider is created, together with the spin and start-game response providers.
            builder
                .Register(c => new Slot356StickyIconDataProvider(
                    c.Resolve<Slot409IconsConfig>().AllStickyIconIndexes,
                    c.Resolve<TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse>>(),
                    c.Resolve<IStartGameResponseProvider>()))
                .InstancePerLifetimeScope();
            
            // The array order, index 1 through index 6 (integers 7 to 12), is the order in which
            // the composite holds its reel controllers. Each element is the same named instance
            // the scope would return for that key. The composite is exposed as
            // IStickyIconController and under its own type by the StickyDoubleReSpins name, and
            // also as an unnamed self service.
            builder
                .Register(c => new DefaultStickyIconsCompositeReelController(new[]
                {
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex1),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex2),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex3),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex4),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex5),
                    c.ResolveNamed<DefaultStickyIconsReelController>(StickyScatterDoubleReSpinsEngineIndex6)
                }))
                .Named<IStickyIconController>(StickyDoubleReSpins)
                .AsSelf()
                .InstancePerLifetimeScope()
                .Named<DefaultStickyIconsCompositeReelController>(StickyDoubleReSpins);
            
            
            #endregion
        }
    }
}
