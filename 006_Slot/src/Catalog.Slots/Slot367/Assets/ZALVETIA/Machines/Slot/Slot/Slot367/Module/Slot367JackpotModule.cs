/*
 * Registers this machine's jackpot setup with an Autofac container. It adds the shared panel and
 * popup modules, one panel item per server-fed tier, and one popup per tier key. It also adds a
 * social jackpot item keyed by the constant given to the constructor. Hand-built configs supply
 * node names and numeric mappings. The paytable icon mapping is built last from the type-to-id
 * config, so it depends on the main config at resolution time.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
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
using TelmeRia.Slot.Slot.Slot367.Configs;

namespace TelmeRia.Slot.Slot.Slot367.Module
{
    public class Slot367JackpotModule : Autofac.Module
    {
        /// <summary>
        /// This value reaches the container only through the social jackpot item module registered
        /// in Load.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot367JackpotModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<JackpotPopupCommonModule>();

            // Mini, Minor and Major get panel items fed from the server; Social is not among them
            // and is handled by the social module below.
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Server,
                    JackpotItemStructureType.JackpotComplex, JackpotUpdateBehavior.Default)
            );
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Server,
                    JackpotItemStructureType.JackpotComplex, JackpotUpdateBehavior.Default)
            );
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Server,
                    JackpotItemStructureType.JackpotComplex, JackpotUpdateBehavior.Default)
            );

            // Popups are keyed by lowercase strings rather than NamedJackpot values, and this set
            // includes "mega", which has no panel item in this module.
            builder.RegisterModule(
                new JackpotPopupModule("mini", PopupClosingStructureType.Subscription)
            );
            builder.RegisterModule(
                new JackpotPopupModule("minor", PopupClosingStructureType.Subscription)
            );
            builder.RegisterModule(
                new JackpotPopupModule("major", PopupClosingStructureType.Subscription)
            );
            builder.RegisterModule(
                new JackpotPopupModule("mega", PopupClosingStructureType.Subscription)
            );

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            builder.RegisterModule(
                new SocialJackpotPanelItemMaasModule(NamedJackpot.Social, _socialJackpotDependencyConstant,
                    JackpotItemStructureType.JackpotComplex, "Koi Trio Social Jackpot")
            );

            // Copies the id mapping out of the resolved main config, so the jackpot ids come from
            // data rather than code; one instance is shared per lifetime scope.
            builder
                .Register(c =>
                {
                    var config = c.Resolve<Slot367MainConfig>();
                    return new JackpotTypeToIdMappingConfig
                    {
                        TypeToIdMapping = config.JackpotConfig.TypeToIdMapping
                    };
                })
                .As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();

            // Only the "Default" panel entry is defined; the {0} in the element pattern is a
            // format placeholder filled once per jackpot item.
            builder
                .Register(c => new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "Default", new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        }
                    }
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // These integration indices are fixed here, separately from the config-driven ids
            // registered above, and the two mappings need not agree.
            builder
                .Register(c => new JackpotTypeToIntegrationMappingConfig()
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini, 0 },
                        { NamedJackpot.Minor, 1 },
                        { NamedJackpot.Major, 2 },
                        { NamedJackpot.Social, 3 },
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // Without As or a lifetime call, Autofac exposes this only as JackpotIconsProvider and
            // builds a new one on every resolve.
            builder
                .Register(c =>
                {
                    var slotIconsConfig = c.Resolve<Slot367IconsConfig>();
                    return new JackpotIconsProvider(
                        slotIconsConfig.CashIconIds
                    );
                });

            builder
                .Register(c => new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt"
                })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
                
                
            // Keys are the config ids for each tier and values are fixed icon indices; if the
            // config maps Mini to 5, the entry becomes 5 → 0. A tier missing from the config makes
            // the indexer throw, and two tiers sharing an id make the dictionary initializer throw
            // on the duplicate key. Because the lambda runs only when this config is resolved, the
            // order of registration here does not matter.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig()
                {
                    JackpotIdToIconId = new Dictionary<int, int>
                    {
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 0 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 1 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major], 2 },
                        { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Social], 3 }
                    }
                })
                .As<IJackpotPaytableIconToIdMappingConfig>()
                .InstancePerLifetimeScope();
        }
    }
}
