/*
 * Wires the jackpot panel, popups and social jackpot into the container. Mini, Minor and Major
 * panel items take server data and count up. The social Mega tier comes from a separate social
 * jackpot module. Several small configs map jackpot types to server ids, integration indices,
 * paytable icon ids and scene node ids. The paytable icon config reads the server id mapping,
 * which in turn reads Slot354Config, so both must be resolvable together.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Popups;

namespace TelmeRia.Slot.Slot.Slot354.Module
{
    public class Slot354JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<JackpotPopupCommonModule>();
            // Each panel item is built from the same data source and structure type and differs
            // only by jackpot tier.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Server, JackpotItemStructureType.Counting));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Server, JackpotItemStructureType.Counting));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Server, JackpotItemStructureType.Counting));
            // Popups are keyed by lowercase tier strings, including "mega", rather than by the
            // NamedJackpot values used for panels.
            builder.RegisterModule(new JackpotPopupModule("mini"));
            builder.RegisterModule(new JackpotPopupModule("minor"));
            builder.RegisterModule(new JackpotPopupModule("major"));
            builder.RegisterModule(new JackpotPopupModule("mega"));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // The second string is passed as a name and the named tier label as socialTier; both
            // are handed to the social module unchanged.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.SocialMega,
                "Slot354MegaJackpot", socialTier: "Koi Trio Social Jackpot"));

            // Scene node ids for the social jackpot root and the winning player's name text.
            builder
                .Register(c => new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt"
                })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

            // Server ids per jackpot type come from the slot's own config at resolve time, not
            // from constants here.
            builder
                .Register(c => new JackpotTypeToIdMappingConfig()
                {
                    TypeToIdMapping = c.Resolve<Slot354Config>().JackpotConfig.TypeToIdMapping
                })
                .As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();

            // Only a "Default" panel is described: its root node is "jackpot", and each element id
            // comes from a pattern with one format placeholder.
            builder
                .Register(c => new JackpotPanelNodesCommonStructureConfig()
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "Default", new JackpotPanelStructureSubConfig()
                            {
                                RootJackpotPanel = "jackpot",
                                JackpotElementPattern = "jackpot_{0}",
                            }
                        }
                    }
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // Fixed integration indices 0 to 3 for the four tiers; a tier missing from this map
            // has no index.
            builder
                .Register(c => new JackpotTypeToIntegrationMappingConfig()
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini, 0 },
                        { NamedJackpot.Minor, 1 },
                        { NamedJackpot.Major, 2 },
                        { NamedJackpot.SocialMega, 3 },
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // The keys are server ids read from the type-to-id mapping, and the values are icon
            // ids 30 to 33. If the slot config gives two tiers the same server id, the collection
            // initializer throws on the duplicate key. If a tier is missing, the indexer throws
            // KeyNotFoundException.
            builder
                .Register(c => new JackpotPaytableIconToIdMappingConfig()
                {
                    JackpotIdToIconId = new Dictionary<int, int>
                    {
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 30 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 31 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major], 32 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.SocialMega], 33 },
                    }
                })
                .As<IJackpotPaytableIconToIdMappingConfig>()
                .InstancePerLifetimeScope();

            // There is a single icon group, the cash jackpot icons. With no As or lifetime call,
            // Autofac exposes this only as JackpotIconsProvider and builds a new instance for each
            // dependency.
            builder.Register(c =>
                    new JackpotIconsProvider(
                        new IList<int>[]
                        {
                            c.Resolve<Slot354IconsConfig>().JackpotCashIcons
                        }
                    )
                );
        }
    }

    /// <summary>
    /// Each constant's value equals its own name through nameof, so renaming a constant also
    /// changes the string.
    /// </summary>
    class ActionProviders
    {
        public const string RegularStopActionProvider = nameof(RegularStopActionProvider);
        public const string StartRegularSpin = nameof(StartRegularSpin);
        public const string StartFreeSpin = nameof(StartFreeSpin);
    }
}
