/*
 * Builds the jackpot container setup. It registers three money jackpot panel items (MINI, MINOR,
 * MAJOR), each with its own element data calculator. It adds one social jackpot item and popup
 * modules for four jackpots, then registers the configs that map jackpot types to ids, panel nodes
 * and integration indices. Every explicit registration is per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot369.Modules {
  public class Slot369JackpotModule : Module {
    protected override void Load(ContainerBuilder builder) {
      // The shared panel module is registered ahead of the per-item modules that build on it.
      builder.RegisterModule<JackpotPanelCommonModule>();

      // Each panel item takes its data from money values, uses the money structure, and refreshes
      // only when a spin ends.
      builder.RegisterModule(new JackpotPanelItemModule(
        NamedJackpot.MINI,
        JackpotDataSource.MONEY,
        JackpotItemStructureType.MONEY,
        JackpotUpdateBehavior.AtSpinEnd
      ));
      builder.RegisterModule(new JackpotPanelItemModule(
        NamedJackpot.MINOR,
        JackpotDataSource.MONEY,
        JackpotItemStructureType.MONEY,
        JackpotUpdateBehavior.AtSpinEnd
      ));
      builder.RegisterModule(new JackpotPanelItemModule(
        NamedJackpot.MAJOR,
        JackpotDataSource.MONEY,
        JackpotItemStructureType.MONEY,
        JackpotUpdateBehavior.AtSpinEnd
      ));

      // All three calculators are registered under the same interface. Resolving the interface
      // alone returns the one registered last (MAJOR), while resolving a collection returns all
      // three in registration order.
      builder.Register(c => new FeatureMessagePerLineJackpotElementDataCalculator(
          c.Resolve<IStartGameResponseProvider>(),
          c.Resolve<IJackpotTypeToIdMappingConfig>(),
          c.Resolve<IBetManagerProvider>(),
          NamedJackpot.MINI,
          75
        ))
        .As<IJackpotElementDataCalculator>()
        .InstancePerLifetimeScope();
      builder.Register(c => new FeatureMessagePerLineJackpotElementDataCalculator(
          c.Resolve<IStartGameResponseProvider>(),
          c.Resolve<IJackpotTypeToIdMappingConfig>(),
          c.Resolve<IBetManagerProvider>(),
          NamedJackpot.MINOR,
          75
        ))
        .As<IJackpotElementDataCalculator>()
        .InstancePerLifetimeScope();
      builder.Register(c => new FeatureMessagePerLineJackpotElementDataCalculator(
          c.Resolve<IStartGameResponseProvider>(),
          c.Resolve<IJackpotTypeToIdMappingConfig>(),
          c.Resolve<IBetManagerProvider>(),
          NamedJackpot.MAJOR,
          75
        ))
        .As<IJackpotElementDataCalculator>()
        .InstancePerLifetimeScope();

      builder.RegisterModule<SocialJackpotPanelCommonModule>();
      // The name "Slot369MegaJackpot" is the key Slot369WheelModule passes to
      // ResolvedParameter.ForNamed to get this item's controllers.
      builder.RegisterModule(new SocialJackpotPanelItemMaasModule(
        NamedJackpot.MEGA_KOI_TRIO,
        "Slot369MegaJackpot",
        JackpotItemStructureType.MONEY,
        "Koi Trio Social Jackpot"
      ));

      builder.RegisterModule<JackpotPopupCommonModule>();

      // Each popup is keyed by a lowercase jackpot name and is closed by a button.
      builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.BUTTON));
      builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.BUTTON));
      builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.BUTTON));
      builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.BUTTON));

      builder.RegisterType<Slot369SocialJackpotMaasServiceBonusProvider>()
        .As<ISocialJackpotBonusProvider>()
        .InstancePerLifetimeScope();

      // The mapping is read from Slot369Config when this config is first resolved in a scope, so
      // Slot369Config must be resolvable there.
      builder
        .Register(c => new JackpotTypeToIdMappingConfig {
          TypeToIdMapping = c.Resolve<Slot369Config>().jackpotConfig.TypeToIdMapping
        })
        .As<IJackpotTypeToIdMappingConfig>()
        .InstancePerLifetimeScope();

      // Only a "Default" panel is defined. Each element's node name comes from the pattern
      // "jackpot_{0}", with a per-element value filling the placeholder.
      builder
        .Register(c => new JackpotPanelNodesCommonStructureConfig {
          Panels = new Dictionary<string, JackpotPanelStructureSubConfig> {
            {"Default", new JackpotPanelStructureSubConfig {
              RootJackpotPanel = "jackpot",
              JackpotElementPattern = "jackpot_{0}"}
            }
          }
        })
        .As<IJackpotPanelNodesCommonStructureConfig>()
        .InstancePerLifetimeScope();

      // Gives each of the four jackpots, including the social MEGA_KOI_TRIO, a fixed integer index
      // from 0 to 3.
      builder
        .Register(c => new JackpotTypeToIntegrationMappingConfig {
          TypeToIdMapping = new Dictionary<NamedJackpot, int> {
            {NamedJackpot.MINI, 0},
            {NamedJackpot.MINOR, 1},
            {NamedJackpot.MAJOR, 2},
            {NamedJackpot.MEGA_KOI_TRIO, 3}
          }
        })
        .As<IJackpotTypeToIntegrationMappingConfig>()
        .InstancePerLifetimeScope();

      // Names the scene nodes for the social jackpot root and for its player-name text.
      builder
        .Register(c => new SocialJackpotIntegrationStructureConfig {
          RootNodeId = "social_jackpot",
          PlayerNameTextNodeId = "player_name_txt",
        })
        .As<ISocialJackpotIntegrationStructureConfig>()
        .InstancePerLifetimeScope();
    }
  }
}
