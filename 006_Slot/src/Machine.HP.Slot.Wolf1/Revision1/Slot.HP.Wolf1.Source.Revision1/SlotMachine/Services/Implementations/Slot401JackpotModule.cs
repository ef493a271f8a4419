/*
 * Registers with Autofac the jackpot setup for this slot. It adds panel items for the Mini, Minor,
 * Mega, Maxi and Social jackpots, the shared panel and popup modules, and one win popup per
 * jackpot name. It also registers four config objects that tell the shared jackpot modules which
 * scene nodes to use and how each NamedJackpot maps to numeric ids. Autofac calls Load while
 * building the container. Each config lambda ignores its context argument and builds one instance
 * per lifetime scope.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using JackpotModule = TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule;
using SocialJackpotModule = TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule;
using Popups = TelmeRia.Shared.Popups;

namespace TelmeRia.Slot.Slot.Slot401.Module
{
    public class Slot401JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotModule.Module.JackpotPanelCommonModule>();
            // Mini, Minor, Mega and Maxi all take their values from slot events and use the
            // combined item structure; each of them also has a key in both id mappings below.
            builder.RegisterModule(new JackpotModule.Module.JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.SlotEvent, JackpotItemStructureType.Combined));
            builder.RegisterModule(new JackpotModule.Module.JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.SlotEvent, JackpotItemStructureType.Combined));
            builder.RegisterModule(new JackpotModule.Module.JackpotPanelItemModule(NamedJackpot.Mega, JackpotDataSource.SlotEvent, JackpotItemStructureType.Combined));
            builder.RegisterModule(new JackpotModule.Module.JackpotPanelItemModule(NamedJackpot.Maxi, JackpotDataSource.SlotEvent, JackpotItemStructureType.Combined));
            // The social jackpot goes through a separate item module that takes a string key and a
            // descriptive text in addition to its name and structure type.
            builder.RegisterModule(new SocialJackpotModule.Module.SocialJackpotPanelItemMaasModule(NamedJackpot.Social, "Slot401ItsABearJackpot", JackpotItemStructureType.Combined, "It's a Bear Social Jackpot"));
            
            builder.RegisterModule<Popups.Jackpot.Modules.JackpotPopupCommonModule>();
            builder.RegisterModule<SocialJackpotModule.Module.SocialJackpotPanelCommonModule>();
            // Popups are keyed by lowercase strings rather than NamedJackpot; the list includes
            // "major", which has no panel item above, and has no social entry; every popup uses
            // ConfirmAnyWay closing.
            builder.RegisterModule(new Popups.Jackpot.Modules.JackpotPopupModule("mini", Popups.PopupClosingStructureType.ConfirmAnyWay));
            builder.RegisterModule(new Popups.Jackpot.Modules.JackpotPopupModule("minor", Popups.PopupClosingStructureType.ConfirmAnyWay));
            builder.RegisterModule(new Popups.Jackpot.Modules.JackpotPopupModule("maxi", Popups.PopupClosingStructureType.ConfirmAnyWay));
            builder.RegisterModule(new Popups.Jackpot.Modules.JackpotPopupModule("major", Popups.PopupClosingStructureType.ConfirmAnyWay));
            builder.RegisterModule(new Popups.Jackpot.Modules.JackpotPopupModule("mega", Popups.PopupClosingStructureType.ConfirmAnyWay));

            // Two panel roots share one element pattern: the base game uses node "jackpot" and
            // re-spins use "jackpot_respins", and the {0} slot of the composite format string
            // turns a value x into jackpot_x under either root.
            builder.Register(c => new JackpotModule.Config.IntegrationStructure.Common.JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotModule.Config.IntegrationStructure.Common.JackpotPanelStructureSubConfig>
                {
                    {  "BaseGame", new JackpotModule.Config.IntegrationStructure.Common.JackpotPanelStructureSubConfig
                       {
                           RootJackpotPanel = "jackpot", 
                           JackpotElementPattern = "jackpot_{0}"
                       }
                    },
                    {  "ReSpins", new JackpotModule.Config.IntegrationStructure.Common.JackpotPanelStructureSubConfig
                       {
                           RootJackpotPanel = "jackpot_respins", 
                           JackpotElementPattern = "jackpot_{0}"
                       }
                    }
                }
            }).As<JackpotModule.Config.IntegrationStructure.Common.IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();
            
            // Social jackpot scene lookup uses root node social_jp and a text node for the player
            // name.
            builder.Register(c => new SocialJackpotModule.Config.Structure.SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt",
            }).As<SocialJackpotModule.Config.Structure.ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Data ids per jackpot are not consecutive: Mega is 5 while Maxi is 2, and no key maps
            // to 4.
            builder.Register(c => new JackpotModule.Config.Data.Type.JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini, 0 },
                    { NamedJackpot.Minor, 1 },
                    { NamedJackpot.Mega, 5 },
                    { NamedJackpot.Maxi, 2 },
                    { NamedJackpot.Social, 3 },
                },
            }).As<JackpotModule.Config.Data.Type.IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();
            
            // Integration indices run 0 to 4 in declaration order, so Mega is 2 here but 5 in the
            // data mapping, and Maxi is 3 here but 2 there; the two tables are separate
            // registrations and are edited separately.
            builder.Register(c => new JackpotModule.Config.IntegrationStructure.JackpotId.JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini, 0 },
                    { NamedJackpot.Minor, 1 },
                    { NamedJackpot.Mega, 2 },
                    { NamedJackpot.Maxi, 3 },
                    { NamedJackpot.Social, 4 },
                },
            })
            .As<JackpotModule.Config.IntegrationStructure.JackpotId.IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();
        }
    }
}
