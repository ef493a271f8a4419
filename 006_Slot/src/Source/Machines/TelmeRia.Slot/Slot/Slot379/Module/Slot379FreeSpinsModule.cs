/*
 * Wires the Slot379 free spins feature into an Autofac container: shared free spins popup modules,
 * recovery and end controllers, the custom indicator, awards, and three icon-movement chains
 * (walking anticipator, shapes, sticky). Each chain follows the same pattern. A movement
 * controller is registered under a name with its own holder string. A StickyIconController is
 * registered under a second name and given that named movement controller. A feature controller
 * then takes both named instances. Most registrations are InstancePerLifetimeScope, so components
 * resolved in one scope share the same chain objects.
 */
namespace TelmeRia.Slot.Slot.Slot379.Module
{
    using System.Collections.Generic;
    using System.Linq;
    using Autofac;
    using Autofac.Core;
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Infra;
    using TelmeRia.Shared.Popups.FreeSpins.Modules.Structure.SeparatePopups;
    using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
    using TelmeRia.Shared.Slot.Components.MovableIcons;
    using TelmeRia.Shared.Slot.Components.StickyIcons;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.State;
    using TelmeRia.Shared.Slot.WalkingIcons;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
    using TelmeRia.Slot.Slot.Slot379.Configs;
    using TelmeRia.Slot.Slot.Slot379.Features.Anticipator;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.SuperFreeSpins;
    using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.WalkingFrame;
    using TelmeRia.Slot.Slot.Slot379.Features.ShapeGuaranteed;
    using TelmeRia.Slot.Slot.Slot379.Features.SocialJackpot;
    using TelmeRia.Slot.Slot.Slot379.Model;
    using TelmeRia.Slot.SlotCommon;

    public class Slot379FreeSpinsModule : Autofac.Module
    {
        /// <summary>
        /// These names are the keys that tie each chain together; a consumer resolving by one of
        /// these strings gets the instance registered under it, so changing a value here changes
        /// the wiring.
        /// </summary>
        public const string FreeSpinStickyMovement = "FreeSpinStickyMovement";
        public const string FreeSpinShapeMovement = "FreeSpinShapeMovement";
        public const string FreeSpinStickyController = "FreeSpinStickyController";
        public const string FreeSpinShapeController = "FreeSpinShapeController";
        public const string FreeSpinPrizeWheelController = "FreeSpinPrizeWheelController";
        public const string FreeSpinStickyAnticipatorController = "FreeSpinStickyAnticipatorController";
        public const string FreeSpinAnticipatorMovement = "FreeSpinAnticipatorMovement";
        /// <summary>
        /// nameof gives the same string as the identifier, matching the literal style of the other
        /// keys.
        /// </summary>
        public const string FreeSpinWalkingIconsController = nameof(FreeSpinWalkingIconsController);

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<FreeSpinPopupsCommonModule>();

            // All three popup modules use DefaultWithNextPopup as their closing structure.
            builder.RegisterModule(new FreeSpinSeparatePopupsStartModule(PopupClosingStructureType.DefaultWithNextPopup));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndWinModule(PopupClosingStructureType.DefaultWithNextPopup));
            builder.RegisterModule(new FreeSpinSeparatePopupsEndNoWinModule(PopupClosingStructureType.DefaultWithNextPopup));

            // Shape FS Recovery
            builder.RegisterType<Slot379FreeSpinRecoveryController>().InstancePerLifetimeScope();
            // The List<List<int>> constructor parameter is matched by type and filled from the
            // recover config's BaseGameNonWinningCombinations, read when the end controller is
            // built rather than when the module loads.
            builder.RegisterType<Slot379FreeSpinsEndController>()
                .WithParameter((p, c) => p.ParameterType == typeof(List<List<int>>),
                    (p, c) => c.Resolve<Slot379FreeSpinsRecoverConfig>().BaseGameNonWinningCombinations)
                .InstancePerLifetimeScope();

            // ExternallyOwned means Autofac does not dispose these instances when the scope ends;
            // whoever resolves them owns their cleanup.
            builder.RegisterType<Slot379SeparatePopupsSuperFreeSpinsStartPopupAutoCloseWithButtonController>().ExternallyOwned();
            builder.RegisterType<Show379ShowSuperFreeSpinsPopupController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379SuperFreeSpinsRoundsCounterController>().InstancePerLifetimeScope();

            // Each helper registers one named chain; the names keep the three registrations of the
            // same movement and sticky types from replacing each other.
            this.RegisterFreeSpinsWalkingAnticipator(builder);
            this.RegisterFreeSpinsShape(builder);
            this.RegisterFeeSpinsSticky(builder);

            builder.RegisterModule<CustomFreeSpinsIndicatorModule>();
            builder.RegisterType<Slot379ReelsAreaIconMovementPositionProvider>().As<ISlot379ReelsAreaIconMovementPositionProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379StickyIconsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379CustomFreeSpinsIndicatorController>().As<ICustomFreeSpinsIndicatorController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379FreeSpinsCounterConfig>().As<ICustomFreeSpinsIndicatorConfig>().InstancePerLifetimeScope();
            builder.RegisterType<CustomFreeSpinsIndicatorComponent>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379IndicatorController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379ShapeGuaranteedController>().ExternallyOwned();

            builder.RegisterType<Slot379FreeSpinsAwardsController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379SocialJackpotItemWinAggregator>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinsReTriggerPopupController>().ExternallyOwned();
        }

        private void RegisterFeeSpinsSticky(ContainerBuilder builder)
        {
            // TypedParameter.From supplies "sticky_holder" to the string parameter and 14 to the
            // int parameter by type match. Only the holder string differs from the shape and
            // anticipator chains.
            builder.RegisterType<Slot379FreeSpinsReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("sticky_holder"))
                .WithParameter(TypedParameter.From(14))
                .Named<IIconMovementController>(FreeSpinStickyMovement)
                .InstancePerLifetimeScope();

            // The named movement controller is passed explicitly because it is registered only
            // under a name. Resolving IIconMovementController by type alone would not find it.
            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>(FreeSpinStickyController)
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinStickyMovement))
                .InstancePerLifetimeScope();

            // Within one lifetime scope this controller and the named sticky controller share the
            // same movement instance, so both act on the same holder.
            builder.RegisterType<Slot379FreeSpinStickyController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>(FreeSpinStickyController))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinStickyMovement))
                .InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsShape(ContainerBuilder builder)
        {
            builder.RegisterType<Slot379ReelsAreaIconMovementPositionProvider>()
                .As<ISlot379ReelsAreaIconMovementPositionProvider>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379FreeSpinsReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("shapes_holder"))
                .WithParameter(TypedParameter.From(14))
                .Named<IIconMovementController>(FreeSpinShapeMovement)
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>(FreeSpinShapeController)
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinShapeMovement))
                .InstancePerLifetimeScope();

            // The shape controller and the prize wheel controller below resolve the same named
            // sticky and movement instances per scope, so they share shape state. Both also
            // receive PrizeWheelFakeReels from the recover config for their
            // List<Slot379ShapeFakeReels> parameter.
            builder.RegisterType<Slot379FreeSpinShapeController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>(FreeSpinShapeController))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinShapeMovement))
                .WithParameter((p, c) => p.ParameterType == typeof(List<Slot379ShapeFakeReels>),
                    (p, c) => c.Resolve<Slot379FreeSpinsRecoverConfig>().PrizeWheelFakeReels)
                .InstancePerLifetimeScope();

            // The type-matched lambda is listed first here, but Autofac matches each parameter by
            // type or name, so the order of WithParameter calls does not matter.
            builder.RegisterType<Slot379PrizeWheelController>()
                .WithParameter((p, c) => p.ParameterType == typeof(List<Slot379ShapeFakeReels>),
                    (p, c) => c.Resolve<Slot379FreeSpinsRecoverConfig>().PrizeWheelFakeReels)
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>(FreeSpinShapeController))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinShapeMovement))
                .InstancePerLifetimeScope();
        }

        private void RegisterFreeSpinsWalkingAnticipator(ContainerBuilder builder)
        {
            builder.RegisterType<Slot379FreeSpinsReelsAreaIconMovementController>()
                .WithParameter(TypedParameter.From("anticipator_holder"))
                .WithParameter(TypedParameter.From(14))
                .Named<IIconMovementController>(FreeSpinAnticipatorMovement)
                .InstancePerLifetimeScope();

            builder.RegisterType<StickyIconController>()
                .Named<IStickyIconController>(FreeSpinStickyAnticipatorController)
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinAnticipatorMovement))
                .InstancePerLifetimeScope();

            // Registered under a name as IWalkingIconsController and by default as
            // ISlot379WalkingIconsController. The name is what lets the footer decorator below
            // reach this inner instance.
            builder.RegisterType<Slot379WalkingIconsController>()
                .Named<IWalkingIconsController>(FreeSpinWalkingIconsController)
                .As<ISlot379WalkingIconsController>()
                .WithParameter(ResolvedParameter.ForNamed<IStickyIconController>(FreeSpinStickyAnticipatorController))
                .WithParameter(ResolvedParameter.ForNamed<IIconMovementController>(FreeSpinAnticipatorMovement))
                .InstancePerLifetimeScope();

            // Exposed only as IStateMachineStateController, so the state machine can resolve it
            // through that interface rather than by its concrete type.
            builder.RegisterType<MoveWalkingIconsStateController>().As<IStateMachineStateController>().InstancePerLifetimeScope();
            builder.RegisterType<Slot379WalkingIconsDataProvider>().InstancePerLifetimeScope();
            // Built by a lambda from IGraphicsSlotParams: the icon index of the first wild icon,
            // the reel count and the line count. First() throws InvalidOperationException if
            // WildIcons is empty, so resolving this provider fails in that case.
            builder.Register(c => new Slot261RandomWalkingIconsDataProvider(
                c.Resolve<IGraphicsSlotParams>().WildIcons.First().IconIndex,
                c.Resolve<IGraphicsSlotParams>().ReelCount,
                c.Resolve<IGraphicsSlotParams>().LineCount)).InstancePerLifetimeScope();

            // The decorator wraps the named walking icons controller together with the spin stop
            // footer and becomes the default IWalkingIconsController. Resolving the interface by
            // type yields the decorator. The inner controller must be fetched by name, or the
            // decorator would try to resolve itself.
            builder.Register(c => new Slot261BlockFooterDecorator(
                c.ResolveNamed<IWalkingIconsController>(FreeSpinWalkingIconsController),
                c.Resolve<ISpinStopFooter>())).As<IWalkingIconsController>().InstancePerLifetimeScope();

            builder.RegisterType<Slot379WalkingIconAnimationController>().InstancePerLifetimeScope();
        }
    }
}
