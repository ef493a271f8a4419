/*
 * Autofac module that registers one social jackpot panel item. It registers the base jackpot item
 * module, the value controllers and their bonus wrapper, the animation and item controllers, the
 * max bet logic, the bonus data, and four lifetime components. Most registrations are keyed by the
 * dependency constant, and their collaborators are pulled in by that same key through
 * ResolvedParameter.ForNamed. The jackpot type is injected by type wherever a NamedJackpot
 * parameter is taken.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.ChangeValue;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Win;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.Machines.SocialJackpot.Ticker;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module
{
    public class SocialJackpotPanelItemModule : global::Autofac.Module
    {
        private readonly NamedJackpot _jackpotType;
        /// <summary>
        /// Key for every named registration below; each ResolvedParameter.ForNamed looks up this
        /// same key, so anything registered elsewhere for this jackpot must use exactly this
        /// string.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;
        private readonly JackpotItemStructureType _itemStructureType;
        /// <summary>
        /// Handed to SocialJackpotBonusDataController through a TypedParameter, which binds it to
        /// that constructor's string parameter.
        /// </summary>
        private readonly string _socialJackpotInstanceIds;

        public SocialJackpotPanelItemModule(NamedJackpot jackpotType, string socialJackpotDependencyConstant, JackpotItemStructureType itemStructureType, string socialJackpotInstanceIds)
        {
	        _jackpotType = jackpotType;
	        _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
	        _itemStructureType = itemStructureType;
	        _socialJackpotInstanceIds = socialJackpotInstanceIds;
        }

        /// <summary>
        /// These calls only add registrations, and Autofac resolves lazily, so the wrapper lambda
        /// can depend on the bonus data controller that is registered in a later group.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
	        RegisterJackpotPanelItemLogic(builder);
	        RegisterSocialJackpotSpecificLogic(builder);
	        RegisterComponents(builder);
        }

        private void RegisterJackpotPanelItemLogic(ContainerBuilder builder)
        {
	        // Shared jackpot item plumbing, set here to the Custom data source and the Custom
	        // update behavior.
	        builder.RegisterModule(new JackpotPanelItemModule(_jackpotType, JackpotDataSource.Custom, _itemStructureType, JackpotUpdateBehavior.Custom));
	        // Registered by key only, so it cannot be resolved by type alone; the bonus wrapper
	        // and CommonSocialJackpotItemController both receive this same per-scope instance.
	        builder.RegisterType<SocialJackpotValueController>().InstancePerLifetimeScope().Named<SocialJackpotValueController>(_socialJackpotDependencyConstant);
	        // A single registration exposed as two keyed services, so within a scope
	        // ISocialJackpotValueController and ISocialJackpotValueObserver resolve to the same
	        // wrapper instance.
	        builder.Register(c => new SocialJackpotValueControllerWithBonus(
		        c.ResolveNamed<SocialJackpotValueController>(_socialJackpotDependencyConstant),
		        c.ResolveNamed<ISocialJackpotBonusDataController>(_socialJackpotDependencyConstant)
	        )).InstancePerLifetimeScope().Named<ISocialJackpotValueController>(_socialJackpotDependencyConstant).Named<ISocialJackpotValueObserver>(_socialJackpotDependencyConstant);

	        // Receives the bonus wrapper as its observer and becomes the unkeyed
	        // IJackpotItemController; Autofac's default for a service is its last registration, so
	        // this one wins over any earlier registration from the base module.
	        builder.RegisterType<SocialJackpotFakeCountingJackpotItemController>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotValueObserver>(_socialJackpotDependencyConstant)
	        ).WithParameter(TypedParameter.From(_jackpotType)).As<IJackpotItemController>();
        }

        private void RegisterSocialJackpotSpecificLogic(ContainerBuilder builder)
        {
	        // Keyed and unkeyed on one registration, so both lookups share one instance per scope.
	        builder.RegisterType<DefaultSocialJackpotItemAnticipationController>().InstancePerLifetimeScope().Named<ISocialJackpotItemAnticipationController>(_socialJackpotDependencyConstant)
		        .WithParameter(TypedParameter.From(_jackpotType)).As<ISocialJackpotItemAnticipationController>();
	        // Keyed only; it reaches its consumer, the bet update component, through
	        // ResolvedParameter.ForNamed.
	        builder.RegisterType<DefaultSocialJackpotItemChangeValueController>().InstancePerLifetimeScope().Named<ISocialJackpotItemChangeValueController>(_socialJackpotDependencyConstant)
		        .WithParameter(TypedParameter.From(_jackpotType));
	        builder.RegisterType<DefaultSocialJackpotItemWinController>().InstancePerLifetimeScope().Named<ISocialJackpotItemWinController>(_socialJackpotDependencyConstant)
		        .WithParameter(TypedParameter.From(_jackpotType));

	        // Gets the plain value controller, not the bonus wrapper, together with the keyed win
	        // controller and the keyed ticker.
	        builder.RegisterType<CommonSocialJackpotItemController>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<SocialJackpotValueController>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotItemWinController>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotTicker>(_socialJackpotDependencyConstant)
	        ).WithParameter(TypedParameter.From(_jackpotType)).Named<ISocialJackpotItemController>(_socialJackpotDependencyConstant).As<ISocialJackpotItemController>();

	        // Exposed both keyed and unkeyed; the data provider it is built with is the keyed one.
	        builder.RegisterType<SocialJackpotMaxBetLogicProvider>().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotDataProvider>(_socialJackpotDependencyConstant)
	        ).As<ISocialJackpotMaxBetLogicProvider>().InstancePerLifetimeScope().Named<ISocialJackpotMaxBetLogicProvider>(_socialJackpotDependencyConstant);

	        builder.RegisterType<SocialJackpotBetInfoDataProvider>().As<ISocialJackpotBetInfoDataProvider>().InstancePerLifetimeScope();
	        // Keyed only; in this module its sole consumer is the wrapper lambda.
	        builder.RegisterType<SocialJackpotBonusDataController>().InstancePerLifetimeScope().WithParameter(TypedParameter.From(_socialJackpotInstanceIds)).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotDataProvider>(_socialJackpotDependencyConstant)
	        ).Named<ISocialJackpotBonusDataController>(_socialJackpotDependencyConstant);
	        // One instance per scope serves both the concrete type and
	        // ISocialJackpotBonusConvertor.
	        builder.RegisterType<SocialJackpotBonusProvider>().AsSelf().As<ISocialJackpotBonusConvertor>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Every component here is registered by key only and must be resolved by name; each takes
        /// all of its collaborators from the same key.
        /// </summary>
        private void RegisterComponents(ContainerBuilder builder)
        {
	        // Combines the keyed max bet logic, item controller and data provider.
	        builder.RegisterType<SocialJackpotAnotherPlayerWinComponent>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotMaxBetLogicProvider>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotItemController>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotDataProvider>(_socialJackpotDependencyConstant)
	        ).Named<SocialJackpotAnotherPlayerWinComponent>(_socialJackpotDependencyConstant);

	        // Combines the keyed change-value controller, data provider and max bet logic.
	        builder.RegisterType<SocialJackpotBetUpdateComponent>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotItemChangeValueController>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotDataProvider>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotMaxBetLogicProvider>(_socialJackpotDependencyConstant)
	        ).Named<SocialJackpotBetUpdateComponent>(_socialJackpotDependencyConstant);

	        builder.RegisterType<SocialJackpotPanelUpdateRangesInitComponent>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotDataProvider>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotTicker>(_socialJackpotDependencyConstant)
	        ).Named<SocialJackpotPanelUpdateRangesInitComponent>(_socialJackpotDependencyConstant);

	        // Gets the bonus wrapper through ISocialJackpotValueController, together with the
	        // keyed max bet logic and ticker.
	        builder.RegisterType<SocialJackpotTickingLifetimeComponent>().InstancePerLifetimeScope().WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotMaxBetLogicProvider>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotValueController>(_socialJackpotDependencyConstant)
	        ).WithParameter(
		        ResolvedParameter.ForNamed<ISocialJackpotTicker>(_socialJackpotDependencyConstant)
	        ).Named<SocialJackpotTickingLifetimeComponent>(_socialJackpotDependencyConstant);
        }
    }
}
