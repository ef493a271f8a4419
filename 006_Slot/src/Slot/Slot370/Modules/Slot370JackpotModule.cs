/*
 * Configures the jackpot panel and popups for four jackpots. Mini, Minor and Major are regular
 * panel items fed from the Fs data source with server-only updates. Mega is a social jackpot item
 * registered under the name Slot370MegaJackpot. Each of the four gets a popup with single-action
 * closing. Structure configs name the scene nodes that the panels and the social jackpot bind to,
 * two mapping configs give each jackpot type a number, and the social jackpot worker receives the
 * Mega item controller by that same name.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot370.Workers;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Modules
{
    public class Slot370JackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Fs, JackpotItemStructureType.Default, JackpotUpdateBehavior.ServerOnly));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Fs, JackpotItemStructureType.Default, JackpotUpdateBehavior.ServerOnly));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Fs, JackpotItemStructureType.Default, JackpotUpdateBehavior.ServerOnly));

            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // The name given here is the key that the Slot370ProcessSocialJackpotWorker
            // registration below uses to resolve its ISocialJackpotItemController; changing one
            // without the other makes that resolution fail.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.Mega, "Slot370MegaJackpot", JackpotItemStructureType.Default, "Por Favor Peppers Social Jackpot"));

            builder.RegisterModule<JackpotPopupCommonModule>();
            // Popup keys are lowercase strings, one for each of the four jackpot types registered
            // above.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.SingleAction));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.SingleAction));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.SingleAction));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.SingleAction));

            // The social jackpot binds to the social_jackpot root node and writes the player name
            // into the player_name_txt node.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jackpot",
                PlayerNameTextNodeId = "player_name_txt",
            })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();

            // Only the "Default" panel is defined, with root node jackpot; its element node names
            // come from the format pattern jackpot_{0}, which has one placeholder.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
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

            // Mini, Minor, Major and Mega map to 0, 1, 2 and 3; the integration mapping below
            // holds the identical table.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini, 0 },
                    { NamedJackpot.Minor, 1 },
                    { NamedJackpot.Major, 2 },
                    { NamedJackpot.Mega, 3 },
                }
            })
               .As<IJackpotTypeToIdMappingConfig>()
               .InstancePerLifetimeScope();

            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini, 0 },
                    { NamedJackpot.Minor, 1 },
                    { NamedJackpot.Major, 2 },
                    { NamedJackpot.Mega, 3 },
                }
            })
               .As<IJackpotTypeToIntegrationMappingConfig>()
               .InstancePerLifetimeScope();

            // Registered as its own type only, so consumers resolve
            // Slot370ProcessSocialJackpotWorker directly; its controller argument is the Mega item
            // controller named Slot370MegaJackpot.
            builder.RegisterType<Slot370ProcessSocialJackpotWorker>()
               .WithParameter(
                    ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot370MegaJackpot"))
               .InstancePerLifetimeScope();
        }
    }
}
