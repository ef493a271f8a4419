/*
 * Builds the jackpot setup for this slot in Autofac. Mini, Minor and Major get counting panel
 * items from a simple data source, while Mega comes from a social panel module. All four then get
 * a show-popup controller, a popup factory and a control factory, told apart only by a constructor
 * argument. Lambda registrations supply fixed node names and id mappings. The paytable icon
 * mapping resolves the type-to-id mapping, which itself reads Slot390MainConfig, so that config
 * must be resolvable in the same scope.
 */
namespace TelmeRia.Slot.Slot.Slot390.Module
{
    using System.Collections.Generic;

    using Autofac;
    using Autofac.Core;

    using TelmeRia.Shared.Popups.Jackpot.Controllers.Show;
    using TelmeRia.Shared.Popups.Jackpot.Factory;
    using TelmeRia.Shared.Popups.Jackpot.Mapping;
    using TelmeRia.Shared.Popups.Jackpot.Modules;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Controller;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Slot.Slot385.Jackpot;
    using TelmeRia.Slot.Slot.Slot390.Config;
    using TelmeRia.Slot.Slot.Slot390.Jackpots;
    using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;

    public class Slot390JackpotModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();

            // Replaces the panel lifetime controller service with this subclass. With no lifetime
            // setting, each resolution gets a new instance, and ExternallyOwned keeps the
            // container from disposing it, so whoever holds it must.
            builder.RegisterType<Slot390JackpotPanelLifetimeController>()
                .As<JackpotPanelLifetimeController>()
                .ExternallyOwned();

            builder.RegisterModule<JackpotPopupCommonModule>();
            // The three item modules share the same source, counting structure and update
            // behaviour, and differ only in the named jackpot.
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Mini, JackpotDataSource.Simple, JackpotItemStructureType.Counting, JackpotUpdateBehavior.LerpOnAccept));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Minor, JackpotDataSource.Simple, JackpotItemStructureType.Counting, JackpotUpdateBehavior.LerpOnAccept));
            builder.RegisterModule(new JackpotPanelItemModule(NamedJackpot.Major, JackpotDataSource.Simple, JackpotItemStructureType.Counting, JackpotUpdateBehavior.LerpOnAccept));

            // Registered as its own type, with a new instance per resolution and no disposal by
            // the container.
            builder.RegisterType<Slot390JackpotPopupWithMultiplierController>()
                   .ExternallyOwned();

            // The four IJackpotShowPopupController registrations below differ only in their string
            // argument. Resolving IEnumerable<IJackpotShowPopupController> yields all four in
            // registration order. Resolving a single one returns the last, the mega controller,
            // because the latest Autofac registration wins.
            builder.RegisterType<JackpotShowPopupController<Slot390JackpotPopupWithMultiplierController>>()
                   .As<IJackpotShowPopupController>()
                   .WithParameter(TypedParameter.From("mini"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<JackpotShowPopupController<Slot390JackpotPopupWithMultiplierController>>()
                   .As<IJackpotShowPopupController>()
                   .WithParameter(TypedParameter.From("minor"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<JackpotShowPopupController<Slot390JackpotPopupWithMultiplierController>>()
                   .As<IJackpotShowPopupController>()
                   .WithParameter(TypedParameter.From("major"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<JackpotShowPopupController<Slot390JackpotPopupWithMultiplierController>>()
                   .As<IJackpotShowPopupController>()
                   .WithParameter(TypedParameter.From("mega"))
                   .InstancePerLifetimeScope();

            // Same pattern for popup factories: one per jackpot name, all as IJackpotPopupFactory,
            // with the mega one returned for a single resolution.
            builder.RegisterType<Slot385JackpotPopupFactory>()
                   .As<IJackpotPopupFactory>()
                   .WithParameter(TypedParameter.From("mini"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot385JackpotPopupFactory>()
                   .As<IJackpotPopupFactory>()
                   .WithParameter(TypedParameter.From("minor"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot385JackpotPopupFactory>()
                   .As<IJackpotPopupFactory>()
                   .WithParameter(TypedParameter.From("major"))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot385JackpotPopupFactory>()
                   .As<IJackpotPopupFactory>()
                   .WithParameter(TypedParameter.From("mega"))
                   .InstancePerLifetimeScope();

            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // Mega's panel item comes from this social module rather than a
            // JackpotPanelItemModule, with its own string id and title and the same counting
            // structure as the other three.
            builder.RegisterModule(new SocialJackpotPanelItemMaasModule(
                                       NamedJackpot.Mega,
                                       "Slot390MegaJackpot",
                                       JackpotItemStructureType.Counting,
                                       "Koi Trio Social Jackpot"));

            // One control factory per named jackpot, here keyed by the enum rather than a string.
            // All four are exposed as IJackpotControlFactory, so a single resolution returns the
            // Mega one and the full set needs IEnumerable.
            builder.RegisterType<Slot390CountingJackpotControlFactory>()
                   .As<IJackpotControlFactory>()
                   .WithParameter(TypedParameter.From(NamedJackpot.Mini))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390CountingJackpotControlFactory>()
                   .As<IJackpotControlFactory>()
                   .WithParameter(TypedParameter.From(NamedJackpot.Minor))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390CountingJackpotControlFactory>()
                   .As<IJackpotControlFactory>()
                   .WithParameter(TypedParameter.From(NamedJackpot.Major))
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390CountingJackpotControlFactory>()
                   .As<IJackpotControlFactory>()
                   .WithParameter(TypedParameter.From(NamedJackpot.Mega))
                   .InstancePerLifetimeScope();

            // Fixed node ids for the social jackpot view: the root node and the player-name text
            // node. A new config object is built per lifetime scope.
            builder.Register((c) =>
                             {
                                 return new SocialJackpotIntegrationStructureConfig()
                                        {
                                            RootNodeId = "social_jp",
                                            PlayerNameTextNodeId = "player_name_txt"
                                        };
                             })
                   .As<ISocialJackpotIntegrationStructureConfig>()
                   .InstancePerLifetimeScope();

            // Reads the mapping from Slot390MainConfig in each new scope, so this fails if that
            // config cannot be resolved. The paytable icon mapping below takes its keys from here.
            builder.Register((c) =>
                             {
                                 return new JackpotTypeToIdMappingConfig()
                                        {
                                            TypeToIdMapping = c.Resolve<Slot390MainConfig>().JackpotConfig.TypeToIdMapping
                                        };
                             })
                   .As<IJackpotTypeToIdMappingConfig>()
                   .InstancePerLifetimeScope();

            // One panel entry per game mode, keyed BaseGame, FreeSpins and ReSpins. Each entry
            // names its own root node, but all three use the same element pattern with a single
            // {0} composite-format placeholder.
            builder.Register((c) =>
                             {
                                 return new JackpotPanelNodesCommonStructureConfig()
                                        {
                                            Panels = new Dictionary<string, JackpotPanelStructureSubConfig>()
                                                     {
                                                         {
                                                             "BaseGame", new JackpotPanelStructureSubConfig
                                                                         {
                                                                             RootJackpotPanel = "jackpot_panel_baseGame",
                                                                             JackpotElementPattern = "jackpot_{0}"
                                                                         }
                                                         },
                                                         {
                                                             "FreeSpins", new JackpotPanelStructureSubConfig
                                                                          {
                                                                              RootJackpotPanel = "jackpot_panel_freeSpins",
                                                                              JackpotElementPattern = "jackpot_{0}"
                                                                          }
                                                         },
                                                         {
                                                             "ReSpins", new JackpotPanelStructureSubConfig
                                                                        {
                                                                            RootJackpotPanel = "jackpot_panel_reSpins",
                                                                            JackpotElementPattern = "jackpot_{0}"
                                                                        }
                                                         }
                                                     }
                                        };
                             })
                   .As<IJackpotPanelNodesCommonStructureConfig>()
                   .InstancePerLifetimeScope();

            // Mini, Minor and Major map to their own enum values cast to int, while Mega maps to
            // the literal 3 rather than a cast of its enum value.
            builder.Register((c) =>
                             {
                                 return new JackpotTypeToIntegrationMappingConfig()
                                        {
                                            TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                                                              {
                                                                  { NamedJackpot.Mini, (int)NamedJackpot.Mini },
                                                                  { NamedJackpot.Minor, (int)NamedJackpot.Minor },
                                                                  { NamedJackpot.Major, (int)NamedJackpot.Major },
                                                                  { NamedJackpot.Mega, 3 },
                                                              }
                                        };
                             })
                   .As<IJackpotTypeToIntegrationMappingConfig>()
                   .InstancePerLifetimeScope();

            // Keys are whatever ids Slot390MainConfig assigns through the type-to-id mapping,
            // which is resolved once per entry. Only Mini, Minor and Major get icon ids: 28, 29
            // and 30 in that order. A jackpot type missing from the source mapping throws
            // KeyNotFoundException. Two types sharing an id throw ArgumentException from the
            // dictionary initializer.
            builder.Register((c) =>
                             {
                                 return new JackpotPaytableIconToIdMappingConfig()
                                        {
                                            JackpotIdToIconId = new Dictionary<int, int>()
                                                                {
                                                                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Mini], 28 },
                                                                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Minor], 29 },
                                                                    { c.Resolve<IJackpotTypeToIdMappingConfig>().TypeToIdMapping[NamedJackpot.Major], 30 },
                                                                }
                                        };
                             })
                   .As<IJackpotPaytableIconToIdMappingConfig>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390JackpotPopupTypeMapping>()
                   .As<IJackpotPopupTypeMapping>()
                   .InstancePerLifetimeScope();

            // Registered as the concrete JackpotIconsProvider with no lifetime setting, so each
            // resolution resolves Slot390IconsConfig and builds a new provider from its
            // RsJackpotIconIds.
            builder.Register(c =>
                             {
                                 return new JackpotIconsProvider(c.Resolve<Slot390IconsConfig>().RsJackpotIconIds);
                             });

            // These last three are registered only as their own types, one instance each per
            // lifetime scope.
            builder.RegisterType<Slot390JackpotValueProvider>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390JackpotPopupsController>()
                   .InstancePerLifetimeScope();

            builder.RegisterType<Slot390JackpotPanelController>()
                   .InstancePerLifetimeScope();
        }
    }
}
