/*
 * Configures the Slot409 jackpot panels and popups for a single Mega social jackpot. The shared
 * jackpot and social jackpot panel modules are registered first, followed by the Mega panel item
 * and popup modules. After those come plain config objects, built in lambdas, that map the jackpot
 * type to an integration id and name the panel nodes for each game mode. The social jackpot
 * controller and a panel anticipation component complete the set; the anticipation component is
 * fed by the re-spin counter, the conditions, both sticky-icon providers and the game state
 * machine.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Slot.Slot409.Jackpot;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot;
using TelmeRia.Core.Conditions;
using NamedJackpot = TelmeRia.Shared.Slot.Components.Jackpot.NamedJackpot;

namespace TelmeRia.Slot.Slot.Slot409.Module
{
    public class Slot409JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Mega Jackpot
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.Mega, "Slot409MegaJackpot", socialTier: "Koi Trio Social Jackpot"));
            builder.RegisterModule<JackpotPopupCommonModule>();
            // The popup module is keyed by the lowercase string "mega" and closes its popups in
            // sequence. Slot409JackpotPopupTypeMapping below is registered as this game's popup
            // type mapping.
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Sequential));

            builder
                .RegisterType<Slot409JackpotPopupTypeMapping>()
                .As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();
            
            // Mega is the only entry, so looking up any other NamedJackpot in TypeToIdMapping
            // finds no integration id.
            builder
                .Register(c => new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mega, 3 },
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();
            
            // Each game mode key has its own root panel node, and all three share the element
            // pattern. That pattern is a format string whose {0} is filled per jackpot, so
            // formatting it with "mega" would give "jackpot_mega".
            builder
                .Register(c => new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "BaseGame",
                            new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot_BG",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        },
                        {
                            "ReSpins",
                            new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot_RS_1",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        },
                        {
                            "DoubleReSpins",
                            new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "jackpot_RS_2",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        },
                    }
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Node ids for the social jackpot root and the player name text, created once per
            // lifetime scope.
            builder
                .Register(c => new SocialJackpotIntegrationStructureConfig
                {
                    RootNodeId = "social_jp",
                    PlayerNameTextNodeId = "player_name_txt",
                })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Registered only as its own type, so consumers must request the concrete class.
            builder
                .RegisterType<Slot409SocialJackpotController>()
                .InstancePerLifetimeScope();

            // Built by hand because two constructor arguments share the type
            // Slot409StickyIconsProvider. The lambda picks them by name, "RegularReSpins" then
            // "DoubleReSpins", so swapping the two names would give each parameter the other
            // provider.
            builder
                .Register(c => new Slot409SjPanelAnticipationComponent(
                    c.Resolve<Slot409DoubleRsCounterProvider>(),
                    c.Resolve<IConditionProvider>(),
                    c.Resolve<ISocialJackpotItemAnticipationController>(),
                    c.ResolveNamed<Slot409StickyIconsProvider>("RegularReSpins"),
                    c.ResolveNamed<Slot409StickyIconsProvider>("DoubleReSpins"),
                    c.Resolve<IGameStateMachine<SpinResponse>>()))
                .InstancePerLifetimeScope();
        }
    }
}
