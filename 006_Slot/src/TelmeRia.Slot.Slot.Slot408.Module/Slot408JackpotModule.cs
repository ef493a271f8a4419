/*
 * Registers this slot's jackpot features with an Autofac container: shared panel, popup and social
 * jackpot modules, per-jackpot panel items and popups, and the configs that map jackpot types to
 * ids, paytable icons, integration indices and scene nodes. Several registrations read
 * Slot408MainConfig or Slot408IconsConfig when resolved, so those must be resolvable from the same
 * container. Most registrations are InstancePerLifetimeScope, so every consumer in a scope shares
 * one instance.
 */
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Jackpots;
using Autofac;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot408.Module
{
    public class Slot408JackpotModule : Autofac.Module
    {

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<JackpotPopupCommonModule>();

            // Mini and Minor get standard panel items fed by JackpotDataSource.Instance, with
            // split structure and base update behavior; MEGA's panel item comes from the social
            // module below.
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Instance, JackpotItemStructureType.Split, JackpotUpdateBehavior.Base)
                );

            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Instance, JackpotItemStructureType.Split, JackpotUpdateBehavior.Base)
                );

            // Popups are keyed by the lowercase strings minor, major and mega, and all of them
            // close by Autohide.
            builder.RegisterModule(
                new JackpotPopupModule("minor", PopupClosingStructureType.Autohide)
                );

            builder.RegisterModule(
                new JackpotPopupModule("major", PopupClosingStructureType.Autohide)
                );

            builder.RegisterModule(
                new JackpotPopupModule("mega", PopupClosingStructureType.Autohide)
                );

            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Binds MEGA to the node Slot408MegaJackpot and gives it the display name Koi Trio
            // Social Jackpot.
            builder.RegisterModule(
                new SocialJackpotPanelItemMaasModule(NamedJackpot.MEGA, "Slot408MegaJackpot", JackpotItemStructureType.Split, "Koi Trio Social Jackpot")
                );

            // Defines one panel layout named Default with root node jackpot_panel; element node
            // names come from the format jackpot_{0}, so a value v in {0} gives jackpot_v.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    { "Default", new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jackpot_panel",
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // The type-to-id mapping is read from the main config at resolve time.
            builder.Register(c =>
                new JackpotTypeToIdMappingConfig
                {
                    TypeToIdMapping = c.Resolve<Slot408MainConfig>().JackpotConfig.TypeToIdMapping
                }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // Maps each jackpot's id to a paytable icon: Mini's id maps to 25, Minor's to 24 and
            // MEGA's to 23. The collection initializer calls Add, so ArgumentException is thrown
            // if two types share an id.
            builder.Register(c =>
                new JackpotPaytableIconToIdMappingConfig
                {
                    JackpotIdToIconId = new Dictionary<int, int>
                    {
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 25 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 24 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.MEGA], 23 },
                    }
                }).As<IJackpotPaytableIconToIdMappingConfig>().InstancePerLifetimeScope();

            // Assigns fixed integration indices 0, 1 and 2 to Mini, Minor and MEGA, independent of
            // the ids from the main config.
            builder.Register(c =>
                new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini, 0 },
                        { NamedJackpot.Minor, 1 },
                        { NamedJackpot.MEGA, 2 }
                    }
                }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            // Sets the node ids for the social jackpot UI: social_jp as the root and
            // player_name_txt for the player name.
            builder.Register(c =>
                new SocialJackpotIntegrationStructureConfig()
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt"
                }
                ).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();

            // No lifetime is set, so Autofac's default builds a new provider on each resolve; it
            // receives a one-element array wrapping the win icon list.
            builder.Register(c => new JackpotIconsProvider(
                                     new IList<int>[]
                                     {
                                         c.Resolve<Slot408IconsConfig>().JackpotWinIcons
                                     }));

            builder.RegisterType<Slot408JackpotPopupController>().InstancePerLifetimeScope();

            // Exposes JackpotConfig both as its own type and as IJackpotPopupTypeMapping, so both
            // services return the same object within a scope.
            builder.Register(c => c.Resolve<Slot408MainConfig>().JackpotConfig)
                .AsSelf().As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();
        }

    }
}
