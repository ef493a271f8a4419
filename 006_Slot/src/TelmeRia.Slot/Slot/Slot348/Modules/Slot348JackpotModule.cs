/*
 * Registers the Slot348 jackpot setup with Autofac. It covers three standard panel items (Mini,
 * Minor, Major), a social Mega item, and four button-closed popups. It also registers the id and
 * icon mappings read from Slot348Config, and the node names for the panel and the social display.
 * A popup manager and a data queue complete the setup, all one per lifetime scope.
 */
using Autofac;
using Autofac.Core;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Config;
using PopupClosingStructureType = TelmeRia.Shared.Popups.PopupClosingStructureType;

namespace TelmeRia.Slot.Slot.Slot348.Modules
{
    public class Slot348JackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The common panel module comes before the per-jackpot item modules that share it.
            builder.RegisterModule<JackpotPanelCommonModule>();
            // Each standard item reads standard data, is displayless, and holds its value updates
            // while a popup is playing.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini,
                                                              JackpotDataSource.Standard,
                                                              JackpotItemStructureType.Displayless,
                                                              JackpotUpdateBehavior.DelayIfPopupPlaying));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor,
                                                              JackpotDataSource.Standard,
                                                              JackpotItemStructureType.Displayless,
                                                              JackpotUpdateBehavior.DelayIfPopupPlaying));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major,
                                                              JackpotDataSource.Standard,
                                                              JackpotItemStructureType.Displayless,
                                                              JackpotUpdateBehavior.DelayIfPopupPlaying));
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // Mega is the only social jackpot; the two strings are passed as given, an identifier
            // and a display title.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(NamedJackpot.Mega,
                                                                          "Slot348MegaJackpot",
                                                                          JackpotItemStructureType.Displayless,
                                                                          "Secret of the Lamp Social Jackpot"));
            builder.RegisterModule<JackpotPopupCommonModule>();
            // One popup module per tier, keyed by a lower-case name; all four close with a button.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.CloseWithButton));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.CloseWithButton));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.CloseWithButton));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.CloseWithButton));

            builder.RegisterType<Slot348DefaultJackpotPopupTypeMapping>().As<IJackpotPopupTypeMapping>().InstancePerLifetimeScope();

            // The mapping is copied from Slot348Config when the scope first resolves this config;
            // a null JackpotConfig would throw NullReferenceException here.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = c.Resolve<Slot348Config>().JackpotConfig.TypeToIdMapping
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();

            // Same pattern as above, taking the jackpot-id-to-icon-id table from the slot config.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig
            {
                JackpotIdToIconId = c.Resolve<Slot348Config>().JackpotConfig.JackpotIdToIconId
            }).As<IJackpotPaytableIconToIdMappingConfig>().InstancePerLifetimeScope();

            // A single panel keyed "Default": the root node is "jackpot" and item nodes use a
            // format pattern, so filling {0} with "mini" would give "jackpot_mini".
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new System.Collections.Generic.Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    {
                        "Default", new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jackpot",
                            JackpotElementPattern = "jackpot_{0}"
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();

            // Node ids for the social jackpot display: its root node and the text node for the
            // player name.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt"
            }).As<ISocialJackpotIntegrationStructureConfig>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot348JackpotPopupManager>().As<ISlot348JackpotPopupManager>().InstancePerLifetimeScope();
        
            // Registered only as its own type, so consumers depend on the concrete queue, one per
            // scope.
            builder.RegisterType<Slot348JackpotDataQueue>()
                .InstancePerLifetimeScope();
        }
    }
}
