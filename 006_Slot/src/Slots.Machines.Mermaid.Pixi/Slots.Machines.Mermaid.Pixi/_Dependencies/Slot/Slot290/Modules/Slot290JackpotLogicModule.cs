/*
 * Sets up a jackpot panel with four jackpots, GameCoin, Major, Minor and MiniStd, on top of a
 * shared jackpot panel module. Each jackpot gets an item module, a data calculator and a control
 * factory, and the calculator and factory are told which jackpot they serve through a constructor
 * parameter. Config objects give the panel's node names and map each jackpot to a number from 1 to
 * 4. A prize pool controller and a win listener component complete the set, and all of them are
 * created once per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Slot.Slot.Slot290.Jackpot;
using TelmeRia.Slot.Slot.Slot290.Jackpot.Component;
using JackpotTypeToIdMappingConfig =
	TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type.JackpotTypeToIdMappingConfig;

namespace TelmeRia.Slot.Slot.Slot290.Modules
{
	/// <summary>
	/// Autofac.Module is written out in full so the base class cannot be confused with any other
	/// Module name in scope.
	/// </summary>
	public class Slot290JackpotLogicModule : Autofac.Module
	{
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterModule<JackpotPanelCommonModule>();
			
			// All four items share the same settings: locally controlled values, the standard item
			// structure, and an update when a spin ends. Only the jackpot type differs.
			builder.RegisterModule(new JackpotPanelItemModule(
				/*jackpot type = */ NamedJackpot.GameCoin,
				/* data       = */ JackpotDataSource.LocalControlled,
				/* structure  = */ JackpotItemStructureType.StandardJPT,
				/* behavior   = */ JackpotUpdateBehavior.OnSpinEnd));
			
			builder.RegisterModule(new JackpotPanelItemModule(
				/*jackpot type = */ NamedJackpot.Major,
				/* data       = */ JackpotDataSource.LocalControlled,
				/* structure  = */ JackpotItemStructureType.StandardJPT,
				/* behavior   = */ JackpotUpdateBehavior.OnSpinEnd));
			
			builder.RegisterModule(new JackpotPanelItemModule(
				/*jackpot type = */ NamedJackpot.Minor,
				/* data       = */ JackpotDataSource.LocalControlled,
				/* structure  = */ JackpotItemStructureType.StandardJPT,
				/* behavior   = */ JackpotUpdateBehavior.OnSpinEnd));
			
			builder.RegisterModule(new JackpotPanelItemModule(
				/*jackpot type = */ NamedJackpot.MiniStd,
				/* data       = */ JackpotDataSource.LocalControlled,
				/* structure  = */ JackpotItemStructureType.StandardJPT,
				/* behavior   = */ JackpotUpdateBehavior.OnSpinEnd));

			//data calc

			builder.RegisterType<Slot290JackpotElementDataCalculator>()
				.As<IJackpotElementDataCalculator>()
				.WithParameter(TypedParameter.From(NamedJackpot.GameCoin))
				.InstancePerLifetimeScope();
			
			// Each of these four registrations is a separate component, and TypedParameter.From
			// hands the NamedJackpot value to the constructor parameter of that type. Resolving
			// IJackpotElementDataCalculator alone returns the last registration, MiniStd, while an
			// IEnumerable of it yields all four in registration order.
			builder.RegisterType<Slot290JackpotElementDataCalculator>()
				.As<IJackpotElementDataCalculator>()
				.WithParameter(TypedParameter.From(NamedJackpot.Major))
				.InstancePerLifetimeScope();
						
			builder.RegisterType<Slot290JackpotElementDataCalculator>()
				.As<IJackpotElementDataCalculator>()
				.WithParameter(TypedParameter.From(NamedJackpot.Minor))
				.InstancePerLifetimeScope();
						
			builder.RegisterType<Slot290JackpotElementDataCalculator>()
				.As<IJackpotElementDataCalculator>()
				.WithParameter(TypedParameter.From(NamedJackpot.MiniStd))
				.InstancePerLifetimeScope();
			
			//control factory
			
			builder.RegisterType<Slot290JackpotControlFactory>()
				.As<IJackpotControlFactory>()
				.WithParameter(TypedParameter.From(NamedJackpot.GameCoin))
				.InstancePerLifetimeScope();
			
			// Same pattern as the calculators: four factories, one per jackpot, each its own
			// instance per scope.
			builder.RegisterType<Slot290JackpotControlFactory>()
				.As<IJackpotControlFactory>()
				.WithParameter(TypedParameter.From(NamedJackpot.Major))
				.InstancePerLifetimeScope();
						
			builder.RegisterType<Slot290JackpotControlFactory>()
				.As<IJackpotControlFactory>()
				.WithParameter(TypedParameter.From(NamedJackpot.Minor))
				.InstancePerLifetimeScope();
						
			builder.RegisterType<Slot290JackpotControlFactory>()
				.As<IJackpotControlFactory>()
				.WithParameter(TypedParameter.From(NamedJackpot.MiniStd))
				.InstancePerLifetimeScope();
			
			//config

			builder.Register(c => new JackpotPanelNodesCommonStructureConfig
				{
					Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
					{
						["Default"] = new JackpotPanelStructureSubConfig
						{
							RootJackpotPanel = "jackpot_panel",
							JackpotElementPattern = "jackpot_{0}"
						}
					}
				})
				.As<IJackpotPanelNodesCommonStructureConfig>()
				.InstancePerLifetimeScope();
			
			// Each jackpot type maps to the same number here and in the id mapping below, from
			// GameCoin 1 to MiniStd 4. Adding a jackpot type means adding it to both maps as well
			// as giving it an item module, a calculator and a factory, so the sets stay in step.
			builder.Register(c => new JackpotTypeToIntegrationMappingConfig
				{
					TypeToIdMapping = new Dictionary<NamedJackpot, int>
					{
						[NamedJackpot.GameCoin] = 1,
						[NamedJackpot.Major] = 2,
						[NamedJackpot.Minor] = 3,
						[NamedJackpot.MiniStd] = 4
					}
				})
				.As<IJackpotTypeToIntegrationMappingConfig>()
				.InstancePerLifetimeScope();
			
			// The short name resolves through the alias at the top of the file to the type in
			// Config.Data.Type. The lambda builds a fresh dictionary for each lifetime scope.
			builder.Register(c => new JackpotTypeToIdMappingConfig
				{
					TypeToIdMapping = new Dictionary<NamedJackpot, int>
					{
						[NamedJackpot.GameCoin] = 1,
						[NamedJackpot.Major] = 2,
						[NamedJackpot.Minor] = 3,
						[NamedJackpot.MiniStd] = 4
					}
				})
				.As<IJackpotTypeToIdMappingConfig>()
				.InstancePerLifetimeScope();
			
			//prize pool controller

			builder.RegisterType<Slot290JackpotPrizePoolController>()
				.InstancePerLifetimeScope();

			//logic
			
			builder.RegisterType<Slot290JackpotWinListenerComponent>()
				.InstancePerLifetimeScope();
		}
	}
}
