/*
 * Registers slot 377's jackpot setup in Autofac: panel items for the Grand, Major and Minor
 * jackpots, popups for four names, a social jackpot panel, and the configs that map jackpot types
 * to ids and to scene nodes. The module only registers; nothing is built until a lifetime scope
 * resolves these services, and each config is then created once per scope. The type-to-id mapping
 * is read from Slot377MainConfig at that time, while the server ids (Grand 0 to Social 3) are
 * fixed in this file.
 */
namespace TelmeRia.Slot.Slot.Slot377.Module
{
    using System.Collections.Generic;

    using Autofac;

    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.Jackpot.Modules;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
    using TelmeRia.Slot.Slot.Slot377.Configs;

    public class Slot377JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Shared panel and popup registrations; the item and popup modules that follow pass
            // only the settings of each jackpot.
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<JackpotPopupCommonModule>();

            // Grand, Major and Minor use identical settings (same data source, full item
            // structure, timer updates) and differ only in their named jackpot.
            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Grand,
                    JackpotDataSource.MaasApi,
                    JackpotItemStructureType.Full,
                    JackpotUpdateBehavior.SetTimer));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Major,
                    JackpotDataSource.MaasApi,
                    JackpotItemStructureType.Full,
                    JackpotUpdateBehavior.SetTimer));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Minor,
                    JackpotDataSource.MaasApi,
                    JackpotItemStructureType.Full,
                    JackpotUpdateBehavior.SetTimer));

            // Popups are keyed by string name, a list separate from the panel items: it includes
            // mini and mega, which have no panel item above.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.SeparateButtonAndOverlay));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.SeparateButtonAndOverlay));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.SeparateButtonAndOverlay));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.SeparateButtonAndOverlay));

            // The social jackpot gets its own common module and one item for NamedJackpot.Social
            // with the full item structure, like the other panels.
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            builder.RegisterModule(
                new SocialJackpotPanelItemMaasModule(
                    NamedJackpot.Social,
                    "Slot377MegaJackpot",
                    JackpotItemStructureType.Full,
                    "Koi Trio Social Jackpot"));

            // Defines Jackpot id -> NamedJackpot mapping in Slot377.
            builder.Register(
                c => new JackpotTypeToIdMappingConfig
                {
                    TypeToIdMapping = c.Resolve<Slot377MainConfig>().JackpotConfig.TypeToIdMapping
                })
                .As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // Defines common jackpot UI component structure
            builder.Register(
                c => new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        ["Default"] = new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jackpot", 
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    }
                })
                .As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Defines NamedJackpot -> server jackpot id mapping in Slot377.
            builder.Register(
                c => new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        [NamedJackpot.Grand] = 0,
                        [NamedJackpot.Major] = 1,
                        [NamedJackpot.Minor] = 2,
                        [NamedJackpot.Social] = 3
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            // Node ids of the social jackpot panel in the scene; the factory runs when the config
            // is first resolved in a scope.
            builder.Register(
                c => new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",                   // Social jackpot panel
                    PlayerNameTextNodeId = "player_name_txt",   // UI element for showing winner name
                })
                .As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
        }
    }
}
