/*
 * Builds the Autofac registrations for a slot's jackpot display: the shared panel services, one
 * item module per cash jackpot tier, a social jackpot item, the jackpot popups, and the configs
 * that tie jackpot tiers to integer ids and scene node names. The only outside input is the string
 * given to the constructor, which is stored and handed to the social item module when Load runs.
 * Each tier group registers its common module first and then its per-tier item modules. Every
 * config is created by a lambda once per lifetime scope, so each scope resolves its own dictionary
 * instances.
 */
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
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot376.Module
{
    public class Slot376JackpotModule : global::Autofac.Module
    {
        /// <summary>
        /// Kept until Load, because the social item module is only created there and takes this
        /// value as its dependency argument.
        /// </summary>
        private readonly string _socialJackpotDependencyConstant;

        public Slot376JackpotModule(string socialJackpotDependencyConstant)
        {
            _socialJackpotDependencyConstant = socialJackpotDependencyConstant;
        }

        /// <summary>
        /// Autofac calls this while the container is built; all work here is registration and
        /// nothing is resolved.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            // Registered by type, so Autofac creates it through its parameterless constructor.
            builder.RegisterModule<JackpotPanelCommonModule>();

            // Grand, Major and Minor differ only in the tier: each reads cash values, uses the
            // base item layout and throttles updates. A new cash tier needs a module here and an
            // entry in both tier mappings further down.
            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Grand,
                    JackpotDataSource.InCash,
                    JackpotItemStructureType.Base,
                    JackpotUpdateBehavior.Throttle));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Major,
                    JackpotDataSource.InCash,
                    JackpotItemStructureType.Base,
                    JackpotUpdateBehavior.Throttle));

            builder.RegisterModule(
                new JackpotPanelItemModule(
                    NamedJackpot.Minor,
                    JackpotDataSource.InCash,
                    JackpotItemStructureType.Base,
                    JackpotUpdateBehavior.Throttle));

            // Social services are registered apart from the cash panel common module, so the
            // social item below has its own shared base.
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Unlike the cash tiers, this item takes the constructor string as its dependency
            // argument, uses the resource-icon layout and gets a fixed resource name.
            builder.RegisterModule(
                new SocialJackpotPanelItemMaasModule(
                    NamedJackpot.Social,
                    _socialJackpotDependencyConstant,
                    JackpotItemStructureType.WithResourceIcon,
                    "HavanaDreamsSocialJackpot"));

            builder.RegisterModule<JackpotPopupCommonModule>();

            // Popups are keyed by lower-case strings rather than NamedJackpot values. Four are
            // registered, and all of them share one closing structure type.
            builder.RegisterModule(
                new JackpotPopupModule("mini", PopupClosingStructureType.EmojiifyPopErrorFix));
            builder.RegisterModule(
                new JackpotPopupModule("minor", PopupClosingStructureType.EmojiifyPopErrorFix));
            builder.RegisterModule(
                new JackpotPopupModule("major", PopupClosingStructureType.EmojiifyPopErrorFix));
            builder.RegisterModule(
                new JackpotPopupModule("mega", PopupClosingStructureType.EmojiifyPopErrorFix));

            // Each of the four tiers registered above gets a distinct integer id, and Social is
            // included alongside the cash tiers.
            builder.Register(
                    c =>
                        new JackpotTypeToIdMappingConfig
                        {
                            TypeToIdMapping =
                                new Dictionary<NamedJackpot, int>
                                {
                                    { NamedJackpot.Grand, 35 },
                                    { NamedJackpot.Major, 36 },
                                    { NamedJackpot.Minor, 37 },
                                    { NamedJackpot.Social, 38 }
                                }
                        })
                .As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();

            // The same four tiers map to consecutive indices 0 to 3 in the order they are
            // registered above. The property is named TypeToIdMapping even on this integration
            // config.
            builder.Register(
                    c =>
                        new JackpotTypeToIntegrationMappingConfig
                        {
                            TypeToIdMapping =
                                new Dictionary<NamedJackpot, int>
                                {
                                    { NamedJackpot.Grand, 0 },
                                    { NamedJackpot.Major, 1 },
                                    { NamedJackpot.Minor, 2 },
                                    { NamedJackpot.Social, 3 }
                                }
                        })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // A single panel layout is stored under the key Default. Its element pattern holds a
            // {0} placeholder, so formatting it with 2 gives jackpot_2.
            builder.Register(
                    c =>
                        new JackpotPanelNodesCommonStructureConfig
                        {
                            Panels =
                                new Dictionary<string, JackpotPanelStructureSubConfig>
                                {
                                    {
                                        "Default",
                                        new JackpotPanelStructureSubConfig
                                        {
                                            RootJackpotPanel = "jackpot",
                                            JackpotElementPattern = "jackpot_{0}"
                                        }
                                    }
                                }
                        })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();

            // Names the social jackpot root node and the text node that shows a player name.
            builder.Register(
                    c =>
                        new SocialJackpotIntegrationStructureConfig
                        {
                            RootNodeId = "social_jp",
                            PlayerNameTextNodeId = "player_name_txt"
                        })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

        }
    }
}
