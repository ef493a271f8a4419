/*
 * Wires the jackpot display for this slot into an Autofac container: Load registers a shared panel
 * module, one item module per standard jackpot, and a social jackpot module for Mega. It then
 * registers the configuration objects those modules can resolve: node ids for the social panel,
 * the panel node layout, and two jackpot-to-number maps. Each config is built by a lambda when
 * first resolved, and Autofac keeps one instance per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot349.Module
{
  /// <summary>
  /// Has no state of its own; all of its work happens in Load when the container is being built.
  /// </summary>
  public class Slot349JackpotModule : Autofac.Module
  {
    protected override void Load(ContainerBuilder builder)
    {
      // Registers the shared panel module once, ahead of the four per-jackpot item modules that
      // follow.
      builder.RegisterModule<JackpotPanelCommonModule>();
      // Grand, Major, Minor and Mini are registered with the same data source, structure type and
      // update behavior, and differ only in the jackpot name.
      builder.RegisterModule(
          new JackpotPanelItemModule(
              NamedJackpot.Grand,
              JackpotDataSource.Persistent,
              JackpotItemStructureType.Fancy,
              JackpotUpdateBehavior.Default
          ));
      builder.RegisterModule(
          new JackpotPanelItemModule(
              NamedJackpot.Major,
              JackpotDataSource.Persistent,
              JackpotItemStructureType.Fancy,
              JackpotUpdateBehavior.Default
          ));
      builder.RegisterModule(
          new JackpotPanelItemModule(
              NamedJackpot.Minor,
              JackpotDataSource.Persistent,
              JackpotItemStructureType.Fancy,
              JackpotUpdateBehavior.Default
          ));
      builder.RegisterModule(
          new JackpotPanelItemModule(
              NamedJackpot.Mini,
              JackpotDataSource.Persistent,
              JackpotItemStructureType.Fancy,
              JackpotUpdateBehavior.Default
          ));
      // Mega does not use the item module above; it goes through the social common module and its
      // own item module instead.
      builder.RegisterModule<SocialJackpotPanelCommonModule>();
      // Takes two string arguments, an id-like name and a display title, in place of the data
      // source and update behavior used above.
      builder.RegisterModule(
          new SocialJackpotPanelItemMaasModule(
              NamedJackpot.Mega,
              "Slot349MegaJackpot",
              JackpotItemStructureType.Fancy,
              "Cajun Cookout Jackpot"
          ));

      builder.Register(c => new SocialJackpotIntegrationStructureConfig
      {
        RootNodeId = "social_jp",
        PlayerNameTextNodeId = "player_name_txt",
      }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();

      // Only one panel, keyed "Default", is defined; "jackpot_{0}" has a single format
      // placeholder, so each element name is built from one argument.
      builder.Register(c => new JackpotPanelNodesCommonStructureConfig
      {
        Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
        {
          {
            "Default", new JackpotPanelStructureSubConfig
            {
              RootJackpotPanel = "jackpot",
              JackpotElementPattern = "jackpot_{0}",
            }
          },
        }
      }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

      // Each dictionary initializer calls Add, so a repeated key would throw ArgumentException
      // when this lambda runs at resolve time, not at build time.
      builder.Register(c => new JackpotTypeToIdMappingConfig
      {
        TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
          { NamedJackpot.Grand, 11 },
          { NamedJackpot.Major, 12 },
          { NamedJackpot.Minor, 13 },
          { NamedJackpot.Mini, 14 },
          { NamedJackpot.Mega, 15 }
        }
      }).As<IJackpotTypeToIdMappingConfig>()
          .InstancePerLifetimeScope();

      // Holds the same five pairs as the map above under a separate service; a change to one map
      // does not change the other.
      builder.Register(c => new JackpotTypeToIntegrationMappingConfig
      {
        TypeToIdMapping = new Dictionary<NamedJackpot, int>
        {
          { NamedJackpot.Grand, 11 },
          { NamedJackpot.Major, 12 },
          { NamedJackpot.Minor, 13 },
          { NamedJackpot.Mini, 14 },
          { NamedJackpot.Mega, 15 }
        }
      }).As<IJackpotTypeToIntegrationMappingConfig>()
          .InstancePerLifetimeScope();
    }
  }
}
