/*
 * Wires the jackpot features of one slot into an Autofac container. It registers win popups, the
 * jackpot panel and its four items, and the configs that map jackpot types to ids and scene nodes.
 * Minor and major are plain data-driven items. Maxi and mega are social jackpot items whose bet
 * logic providers are linked to their data providers through shared registration names. All
 * registrations except the bet logic providers are per lifetime scope, so components resolved in
 * one scope share these configs.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot379.Features;
using TelmeRia.Slot.Slot.Slot379.Features.Jackpots;
using Slots.Common.API.Model.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot379.Module
{
    /// <summary>
    /// Autofac module that the container runs through Load when it is registered with a
    /// ContainerBuilder.
    /// </summary>
    public class Slot379JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The shared popup module goes first, then one popup module per jackpot name; every
            // popup closes through its area structure type.
            builder.RegisterModule<JackpotPopupCommonModule>();
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("maxi", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.AREA));
            // The four "_fast" names repeat the four tiers as separate popups with the same
            // closing type.
            builder.RegisterModule(new JackpotPopupModule("minor_fast", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("major_fast", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("maxi_fast", PopupClosingStructureType.AREA));
            builder.RegisterModule(new JackpotPopupModule("mega_fast", PopupClosingStructureType.AREA));

            // Shared panel modules for regular and social jackpots, which the per-item modules
            // below build on.
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Minor and major read values from the jackpot data source, use the default item
            // structure and update on each frame.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MINOR, JackpotDataSource.DATA, JackpotItemStructureType.DEFAULT, JackpotUpdateBehavior.ON_EACH_FRAME));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.MAJOR, JackpotDataSource.DATA, JackpotItemStructureType.DEFAULT, JackpotUpdateBehavior.ON_EACH_FRAME));

            // The second argument is the registration name that the bet logic providers at the end
            // of Load resolve their data providers by, so the two strings must stay equal.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.MAXI, "Slot379MaxiJackpot", JackpotItemStructureType.LARGE, "PlunderingPigsSocialJackpotMaxi"));
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(NamedJackpot.MEGA, "Slot379MegaJackpot", JackpotItemStructureType.LARGE, "PlunderingPigsSocialJackpotMega"));

            // Both calculators are registered under one interface, each bound to its jackpot
            // through a typed constructor parameter; resolving the interface singly in Autofac
            // returns the last one (major), while resolving a collection returns both.
            builder.RegisterType<Slot379JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.MINOR))
                   .As<IJackpotElementDataCalculator>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot379JackpotElementDataCalculator>()
                .WithParameter(new TypedParameter(typeof(NamedJackpot), NamedJackpot.MAJOR))
                .As<IJackpotElementDataCalculator>()
                .InstancePerLifetimeScope();

            // Panel layout for the "BaseGame" key: "jackpot_panel" is the root node, and element
            // node names are built from "jackpot_{0}" with one format placeholder.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig()
            {
                Panels = new System.Collections.Generic.Dictionary<string, JackpotPanelStructureSubConfig>()
                {
                    { "BaseGame", new JackpotPanelStructureSubConfig()
                        {
                            RootJackpotPanel = "jackpot_panel",
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Default kerning for the jackpot value cells.
            builder.Register(c => new JackpotCellsPropsProviderConfig()
            {
                DefaultKerning = 1f
            }).As<IJackpotCellsPropsProviderConfig>().InstancePerLifetimeScope();

            // Integration mapping and id mapping hold the same four values, minor 0 up to mega 3;
            // changing one alone makes them disagree.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig()
            {
                TypeToIdMapping = new System.Collections.Generic.Dictionary<NamedJackpot, int>()
                {
                    {NamedJackpot.MINOR, 0},
                    {NamedJackpot.MAJOR, 1},
                    {NamedJackpot.MAXI, 2},
                    {NamedJackpot.MEGA, 3},
                }
            }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();

            builder.Register(c => new JackpotTypeToIdMappingConfig()
            {
                TypeToIdMapping = new System.Collections.Generic.Dictionary<NamedJackpot, int>()
                {
                    {NamedJackpot.MINOR, 0},
                    {NamedJackpot.MAJOR, 1},
                    {NamedJackpot.MAXI, 2},
                    {NamedJackpot.MEGA, 3},
                }
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // Node ids for the social jackpot root and for its player name text.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig()
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt"
            }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();

            // Registered only as its concrete type, so it is resolved by class and not by an
            // interface.
            builder.RegisterType<Slot379JackpotPopupController>().InstancePerLifetimeScope();

            // Autofac never disposes this externally owned instance. Its data provider argument
            // comes from the named "Slot379MaxiJackpot" registration, and resolution fails if no
            // such name exists. It is exposed both unnamed and under that name.
            builder.RegisterType<SocialJackpotAverageBetLogicProvider>().As<ISocialJackpotMaxBetLogicProvider>().ExternallyOwned()
            .WithParameter(new ResolvedParameter((info, _) =>
                info.ParameterType == typeof(ISocialJackpotDataProvider),
                (_, c) => c.ResolveNamed<ISocialJackpotDataProvider>("Slot379MaxiJackpot")))
                .Named<ISocialJackpotMaxBetLogicProvider>("Slot379MaxiJackpot");

            // Same as the maxi provider but bound to the mega data provider; it is registered
            // later, so an unnamed resolve of the interface returns this one.
            builder.RegisterType<SocialJackpotAverageBetLogicProvider>().As<ISocialJackpotMaxBetLogicProvider>().ExternallyOwned()
           .WithParameter(new ResolvedParameter((info, _) =>
               info.ParameterType == typeof(ISocialJackpotDataProvider),
               (_, c) => c.ResolveNamed<ISocialJackpotDataProvider>("Slot379MegaJackpot")))
               .Named<ISocialJackpotMaxBetLogicProvider>("Slot379MegaJackpot");
        }
    }
}
