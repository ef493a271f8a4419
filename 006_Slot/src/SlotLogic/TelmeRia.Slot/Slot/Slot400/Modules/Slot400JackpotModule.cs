/*
 * Wires this slot's jackpot setup into an Autofac container. Load registers shared panel and popup
 * modules, then one panel item module per regular and social jackpot and five popup modules, and
 * then supplies the node-structure and id-mapping configs. Mini, Minor and Major take their data
 * from Reels and update instantly. The two social jackpots use a separate module type built from
 * string identifiers. Each config and mapping is registered per lifetime scope, so each scope gets
 * its own instance.
 */
namespace TelmeRia.Slot.Slot.Slot400.Modules;

using System.Collections.Generic;
using Autofac;
using Config;
using Shared.Popups.Jackpot.Mapping;
using Shared.Popups.Jackpot.Modules;
using Shared.Slot.Components.Jackpot;
using Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using Shared.Slot.Components.Jackpot.Modular.Common.Data;
using Slot379.Features.SocialJackpot;

public class Slot400JackpotModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        // The three regular item modules that follow differ only in their NamedJackpot value.
        builder.RegisterModule<JackpotPanelCommonModule>();
        builder.RegisterModule(
            new JackpotPanelItemModule(
                NamedJackpot.Mini,
                JackpotDataSource.Reels,
                JackpotItemStructureType.Copy,
                JackpotUpdateBehavior.Instant
            )
        );
        builder.RegisterModule(
            new JackpotPanelItemModule(
                NamedJackpot.Minor,
                JackpotDataSource.Reels,
                JackpotItemStructureType.Copy,
                JackpotUpdateBehavior.Instant
            )
        );
        builder.RegisterModule(
            new JackpotPanelItemModule(
                NamedJackpot.Major,
                JackpotDataSource.Reels,
                JackpotItemStructureType.Copy,
                JackpotUpdateBehavior.Instant
            )
        );

        builder.RegisterModule<SocialJackpotPanelCommonModule>();
        // Social items take a NamedJackpot value and two strings passed to the module unchanged,
        // instead of the data source and update behavior the regular items use.
        builder.RegisterModule(new SocialJackpotPanelItemMaasModule(
            NamedJackpot.SocialMega,
            "Slot400MegaJackpot",
            JackpotItemStructureType.Copy,
            "Kitten Corner Deluxe Social Jackpot"
        ));
        builder.RegisterModule(new SocialJackpotPanelItemMaasModule(
            NamedJackpot.KittenCornerSocialBigMeow,
            "Slot400BigMeowJackpot",
            JackpotItemStructureType.Copy,
            "KittenCornerDeluxeBigMeowSocialJackpot"
        ));

        builder.RegisterModule<JackpotPopupCommonModule>();
        // Popup modules are keyed by lowercase strings, five keys matching in count the five
        // jackpots in the mappings below.
        builder.RegisterModule(new JackpotPopupModule("mini"));
        builder.RegisterModule(new JackpotPopupModule("minor"));
        builder.RegisterModule(new JackpotPopupModule("major"));
        builder.RegisterModule(new JackpotPopupModule("mega"));
        builder.RegisterModule(new JackpotPopupModule("bigMeow"));

        builder
            .Register(_ =>
            {
                // A single panel layout under the key "Default", rooted at node "jackpot".
                // JackpotElementPattern holds a composite-format placeholder {0}, so formatting it
                // with 2 would give "jackpot_2".
                return new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "Default",
                            new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot",
                                JackpotElementPattern = "jackpot_{0}",
                            }
                        }
                    },
                };
            })
            .As<IJackpotPanelNodesCommonStructureConfig>()
            .InstancePerLifetimeScope();

        builder
            .Register(_ =>
            {
                // Integration ids number the five jackpots 0 through 4, with the three regular
                // ones first; a jackpot left out of this dictionary has no entry to look up.
                return new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini, 0 },
                        { NamedJackpot.Minor, 1 },
                        { NamedJackpot.Major, 2 },
                        { NamedJackpot.SocialMega, 3 },
                        { NamedJackpot.KittenCornerSocialBigMeow, 4 },
                    }
                };
            })
            .As<IJackpotTypeToIntegrationMappingConfig>()
            .InstancePerLifetimeScope();

        builder
            .Register(_ =>
            {
                // Holds the same five pairs as the integration mapping above, but in a separate
                // dictionary, so changing an id in one leaves the other as it was.
                return new JackpotTypeToIdMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini, 0 },
                        { NamedJackpot.Minor, 1 },
                        { NamedJackpot.Major, 2 },
                        { NamedJackpot.SocialMega, 3 },
                        { NamedJackpot.KittenCornerSocialBigMeow, 4 },
                    }
                };
            })
            .As<IJackpotTypeToIdMappingConfig>()
            .InstancePerLifetimeScope();

        builder.RegisterType<Slot400JackpotPopupTypeMapping>().As<IJackpotPopupTypeMapping>().InstancePerLifetimeScope();

        // Node ids for the social jackpot area: "social_jp" is the root and "player_name_txt" is
        // the player name text.
        builder
            .Register(_ => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt",
            })
            .As<ISocialJackpotIntegrationStructureConfig>()
            .InstancePerLifetimeScope();

        // Registered without As, so Autofac resolves it only by its concrete type, which comes
        // from the Slot379 namespace.
        builder.RegisterType<Slot379SocialJackpotItemWinAggregator>().InstancePerLifetimeScope();
    }
}
