/*
 * Autofac module that wires a single social jackpot, NamedJackpot.MegaJackpot, for this slot. It
 * loads the common jackpot and social jackpot panel modules and registers a panel item under the
 * name Slot382MegaJackpot. It also supplies per-lifetime-scope configuration for scene node ids,
 * jackpot type mappings and digit cell layout. The handler controller and the max-bet logic
 * provider are resolved against services registered under that same name, so the string must match
 * across every registration here.
 */
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Module;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using TelmeRia.Slot.Slot.Slot305.Jackpot;
using Slots.Common.API.Model.SocialJackpot;

namespace TelmeRia.Slot.Slot.Slot382.Modules
{
    public class Slot382JackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            builder.RegisterModule<SocialJackpotPanelCommonModule>();

            // This name string is the key that the later ResolvedParameter.ForNamed lookups use;
            // renaming it in only one place breaks those resolutions.
            builder.RegisterModule(new SocialJackpotPanelItemCasinoModule(
                NamedJackpot.MegaJackpot,
                "Slot382MegaJackpot", 
                JackpotItemStructureType.Display,
                "Social Jackpot"));

            // Node ids for the social jackpot root and its player name text.
            builder.Register(c => new SocialJackpotIntegrationStructureConfig
            {
                RootNodeId = "social_jp",
                PlayerNameTextNodeId = "player_name_txt",
            }).As<ISocialJackpotIntegrationStructureConfig>()
                .InstancePerLifetimeScope();
            
            // MegaJackpot maps to 0 both here and in the integration mapping below, and the
            // handler controller below is also given 0.
            builder.Register(c => new JackpotTypeToIdMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.MegaJackpot, 0 }
                }
            })
                .As<IJackpotTypeToIdMappingConfig>()
                .InstancePerLifetimeScope();
            
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.MegaJackpot, 0 }
                }
            })
                .As<IJackpotTypeToIntegrationMappingConfig>()
                .InstancePerLifetimeScope();

            // A single panel layout keyed Default; the element pattern is a format string, so
            // formatting it with 0 gives jackpot_0.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    {
                        "Default", new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel = "jackpot",
                            JackpotElementPattern = "jackpot_{0}",
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>()
                .InstancePerLifetimeScope();
            
            // Kerning and per-character shifts for the jackpot digit cells; only the three listed
            // characters have a shift entry.
            builder.Register(c => new JackpotCellsPropsProviderConfig
            {
                DefaultKerning = 0.7f,
                CellSymbolShiftMapping = new Dictionary<char, float>
                {
                    { '1', 0.2f },
                    { ',', 0.2f },
                    { '.', 0.2f }
                }
            }).As<IJackpotCellsPropsProviderConfig>()
                .InstancePerLifetimeScope();

            // TypedParameter.From(0) fills the constructor's int argument by type, and the
            // controller argument is resolved by the Slot382MegaJackpot name.
            builder.RegisterType<Slot305JackpotHandlerController>()
                .WithParameter(TypedParameter.From(0))
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotItemController>("Slot382MegaJackpot"))
                .InstancePerLifetimeScope();

            // ExternallyOwned keeps Autofac from disposing instances; the provider is exposed both
            // as the default ISocialJackpotMaxBetLogicProvider and under the Slot382MegaJackpot
            // name.
            builder.RegisterType<Slot382SocialJackpotMaxBetLogicProvider>()
                .As<ISocialJackpotMaxBetLogicProvider>()
                .ExternallyOwned()
                .WithParameter(ResolvedParameter.ForNamed<ISocialJackpotDataProvider>("Slot382MegaJackpot"))
                .Named<ISocialJackpotMaxBetLogicProvider>("Slot382MegaJackpot");
        }
    }
}
