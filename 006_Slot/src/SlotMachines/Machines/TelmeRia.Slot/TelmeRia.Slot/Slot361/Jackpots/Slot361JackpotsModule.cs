/*
 * Registers with Autofac everything this slot's jackpots need. MINI, MINOR and MAJOR get regular
 * panel items, MEGA gets a social panel item, and all four get popups, along with configs that tie
 * tiers to scene nodes and numeric ids. Autofac runs Load when the module is registered on a
 * builder. Every service registered here is scoped per lifetime scope, so one instance is shared
 * within each scope. The constructor argument only reaches the social jackpot item, so it must be
 * supplied before the container is built.
 */
using System.Collections.Generic;
using Autofac;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Popups.Jackpot.Modules;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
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

namespace TelmeRia.Slot.Slot.Slot361.Jackpot
{
    public class Slot361JackpotsModule : Autofac.Module
    {
        /// <summary>
        /// Handed to the social jackpot item module as is; nothing else in this class reads it.
        /// </summary>
        private readonly string _sjDependencyConstant;
        
        public Slot361JackpotsModule(string sjDependencyConstant)
        {
            _sjDependencyConstant = sjDependencyConstant;
        }
        protected override void Load(ContainerBuilder builder)
        {
            // JACKPOTS //
            builder.RegisterModule<JackpotPanelCommonModule>();
            
            // The three regular tiers share identical source, structure and update settings, so
            // only the tier argument differs between these registrations.
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.MINI, JackpotDataSource.FullQueueWithRepeatIgnoring, JackpotItemStructureType.Default, JackpotUpdateBehavior.IgnoreRepeatingUpdate));
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.MINOR, JackpotDataSource.FullQueueWithRepeatIgnoring, JackpotItemStructureType.Default, JackpotUpdateBehavior.IgnoreRepeatingUpdate));
            builder.RegisterModule(
                new JackpotPanelItemModule(NamedJackpot.MAJOR, JackpotDataSource.FullQueueWithRepeatIgnoring, JackpotItemStructureType.Default, JackpotUpdateBehavior.IgnoreRepeatingUpdate));
            
            // SOCIAL JACKPOT //
            builder.RegisterModule<SocialJackpotPanelCommonModule>();
            // MEGA goes to the social panel rather than the regular one, with an item structure
            // that includes a stop state and the string key given here.
            builder.RegisterModule(
                new SocialJackpotPanelItemMaasModule(NamedJackpot.MEGA, _sjDependencyConstant, JackpotItemStructureType.WithStopState, "SirLockSocialJackpot"));
            
            builder.RegisterModule<JackpotPopupCommonModule>();
            
            // Popups are keyed by lowercase tier names, and all four use the same deferred closing
            // type.
            builder.RegisterModule(new JackpotPopupModule("mini", PopupClosingStructureType.DeferredExceptForCollection));
            builder.RegisterModule(new JackpotPopupModule("minor", PopupClosingStructureType.DeferredExceptForCollection));
            builder.RegisterModule(new JackpotPopupModule("major", PopupClosingStructureType.DeferredExceptForCollection));
            builder.RegisterModule(new JackpotPopupModule("mega", PopupClosingStructureType.DeferredExceptForCollection));

            // Resolved by consumers through IJackpotPopupTypeMapping, not through the concrete
            // type.
            builder.RegisterType<Slot361DefaultJackpotPopupTypeMapping>().As<IJackpotPopupTypeMapping>()
                .InstancePerLifetimeScope();

            // Registered only as its concrete type, so dependents must ask for
            // Slot361JackpotDataQueue itself.
            builder.RegisterType<Slot361JackpotDataQueue>().InstancePerLifetimeScope();
            
            builder.RegisterType<Slot361JackpotPopupManager>().As<ISlot361JackpotPopupManager>().InstancePerLifetimeScope();
            
            // Scene node ids the social panel looks up: its root node and the text node for the
            // player name.
            builder.Register(c =>
                {
                    return new SocialJackpotIntegrationStructureConfig
                    {
                        RootNodeId = "social_jp",
                        PlayerNameTextNodeId = "player_name_txt",
                    };
                })
                .As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
            
            // A single panel named Default rooted at node jackpot; JackpotElementPattern is a
            // format string, so a value v substituted for {0} names node jackpot_v.
            builder
                .Register(c =>
                {
                    return new JackpotPanelNodesCommonStructureConfig
                    {
                        Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                        {
                            {"Default", new JackpotPanelStructureSubConfig
                                {
                                    RootJackpotPanel = "jackpot",
                                    JackpotElementPattern = "jackpot_{0}",
                                }
                            },
                        }
                    };
                })
                .As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Each tier maps to its own numeric jackpot id, 26 for MINI through 29 for MEGA; a
            // tier absent from this dictionary has no id.
            builder
                .Register(c =>
                {
                    return new JackpotTypeToIdMappingConfig()
                    {
                        TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                        {
                            {NamedJackpot.MINI, 26},
                            {NamedJackpot.MINOR, 27},
                            {NamedJackpot.MAJOR, 28},
                            {NamedJackpot.MEGA, 29},
                        }
                    };
                })
                .As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();
            
            // A second, separate mapping: tiers to indexes 0 to 3 in the order MINI, MINOR, MAJOR,
            // MEGA, unrelated to the ids above.
            builder
                .Register(c =>
                {
                    return new JackpotTypeToIntegrationMappingConfig()
                    {
                        TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                        {
                            {NamedJackpot.MINI, 0},
                            {NamedJackpot.MINOR, 1},
                            {NamedJackpot.MAJOR, 2},
                            {NamedJackpot.MEGA, 3},
                        }
                    };
                })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();
        }
    }
}
