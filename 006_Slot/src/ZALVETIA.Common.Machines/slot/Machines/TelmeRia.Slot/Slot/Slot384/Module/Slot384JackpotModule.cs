/*
 * Configures the jackpot panel for this slot: the common and social jackpot modules, one social
 * jackpot item, and the node and mapping configs these modules read. A single named jackpot is
 * mapped to id 0 in both the type-to-id and the type-to-integration tables, and the panel layout
 * defines one Default panel. The configs are built by lambdas, so each lifetime scope gets its own
 * instance.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;

namespace TelmeRia.Slot.Slot.Slot384.Module
{
    public class Slot384JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            
            // Binds NamedJackpot.Slot384MegaJackpot to a text-with-container item structure.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(
                NamedJackpot.Slot384MegaJackpot
                ,"Slot384MegaJackpot"
                ,JackpotItemStructureType.TextWithContainer
                ,"Koi Trio Social Jackpot"));

            // Supplies the node ids the social jackpot config exposes for its root and its
            // player-name text.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp"
                ,PlayerNameTextNodeId = "player_name_txt"
            }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
            // JackpotElementPattern holds a {0} format placeholder for building per-jackpot node
            // ids under jackpot_panel_0.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new System.Collections.Generic.Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    { "Default", new JackpotPanelStructureSubConfig { RootJackpotPanel = "jackpot_panel_0", JackpotElementPattern = "jackpot_{0}" } }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();
            // A new jackpot type needs an entry here and another in the integration mapping below,
            // because each table is registered separately.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new System.Collections.Generic.Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Slot384MegaJackpot, 0 }
                }
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new System.Collections.Generic.Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Slot384MegaJackpot, 0 }
                }
            }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            builder.RegisterType<JackpotConfigSwitcherController>().InstancePerLifetimeScope();
        }
    }
}
