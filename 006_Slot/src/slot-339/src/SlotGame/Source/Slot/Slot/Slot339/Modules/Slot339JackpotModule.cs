/*
 * Registers the jackpot services for one named jackpot, Slot339MegaJackpot: the shared panel and
 * popup modules, a social-jackpot item module for it, node-name configs for its panels and social
 * widget, and the worker that processes it. The string Slot339MegaJackpot is passed to the item
 * module and reused as the registration name for the worker's parameters, so the two places change
 * together. The mapping config ties the jackpot to integration index 0, and the panel config lists
 * node names for two panel variants.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot339.Jackpot.Worker;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot339.Modules
{
    public class Slot339JackpotModule : Module
    { 
        protected override void Load(ContainerBuilder builder)
        { 
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            builder.RegisterModule(
                    new SocialJackpotPanelItemCasinoModule(
                        NamedJackpot.Slot339MegaJackpot, 
                        "Slot339MegaJackpot",
                        JackpotItemStructureType.Integrated,
                        "Pinguin Mega JP"
                    ));

            builder.RegisterModule<JackpotPopupCommonModule>();

            // the social jackpot's node names (nothing else registers the structure config its item controllers take): 354's names, a guess
            builder.Register(c => new SocialJackpotIntegrationStructureConfig { RootNodeId = "social_jp", PlayerNameTextNodeId = "player_name_txt" })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.Separated));

            // Holds exactly one entry, mapping Slot339MegaJackpot to 0. Any other NamedJackpot has
            // no index in this config.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
                {
                    TypeToIdMapping = new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Slot339MegaJackpot, 0 }
                    }
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // The keys BaseGame and ReSpins each name a root panel node. The {0} in jackpot_{0} is
            // a composite-format placeholder, so formatting it with 0 gives jackpot_0.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
                {
                    Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                    {
                        {
                            "BaseGame", new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "top_panel_BaseGame",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        },
                        {
                            "ReSpins", new JackpotPanelStructureSubConfig
                            {
                                RootJackpotPanel = "top_pannel_ReSpins",
                                JackpotElementPattern = "jackpot_{0}"
                            }
                        }
                    }
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Registered as its own type. Its ISocialJackpotItemController and
            // ISocialJackpotItemAnticipationController parameters are resolved by the name
            // Slot339MegaJackpot, and resolution fails if no service of that type carries that
            // name.
            builder.RegisterType<Slot339ProcessJackpotWorker>()
                .InstancePerLifetimeScope()
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot339MegaJackpot")
                )
                .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemAnticipationController>("Slot339MegaJackpot")
                );
        }
    }
}
