/*
 * Autofac module that wires a four-level jackpot panel for this slot. It registers the shared
 * panel module, then one item module per named jackpot, giving each its data source, structure and
 * update behaviour. Next come a per-jackpot element data calculator, the win item provider and the
 * line cell builder. Last come the configs that map each named jackpot to an integration index and
 * to a jackpot id, and that name the panel's scene nodes. Every registration is
 * InstancePerLifetimeScope, so each lifetime scope gets one instance of each.
 */
using Autofac;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Data.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell.Builders;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Win;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module;
using TelmeRia.Slot.Slot.Slot286.Jackpot;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.Modules
{
    public class Slot286JackpotModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterModule<JackpotPanelCommonModule>();
            // All four jackpots read their data from a static file with the common item structure.
            // Jackpot1 and Jackpot2 update ByWin, and Jackpot3 and Jackpot4 update Incremental.
            builder.RegisterModule(new JackpotPanelItemModule(
                NamedJackpot.Jackpot1,
                JackpotDataSource.StaticFile,
                JackpotItemStructureType.Common,
                JackpotUpdateBehavior.ByWin));
            builder.RegisterModule(new JackpotPanelItemModule(
                NamedJackpot.Jackpot2,
                JackpotDataSource.StaticFile,
                JackpotItemStructureType.Common,
                JackpotUpdateBehavior.ByWin));
            builder.RegisterModule(new JackpotPanelItemModule(
                NamedJackpot.Jackpot3,
                JackpotDataSource.StaticFile,
                JackpotItemStructureType.Common,
                JackpotUpdateBehavior.Incremental));
            builder.RegisterModule(new JackpotPanelItemModule(
                NamedJackpot.Jackpot4,
                JackpotDataSource.StaticFile,
                JackpotItemStructureType.Common,
                JackpotUpdateBehavior.Incremental));
            
            // The same implementation is registered four times, each bound to one NamedJackpot
            // through a TypedParameter. Resolving all IJackpotElementDataCalculator services
            // yields four instances, while resolving a single one yields the last registration,
            // for Jackpot4.
            builder.RegisterType<Slot286JackpotElementDataCalculator>().WithParameter(TypedParameter.From(NamedJackpot.Jackpot1)).As<IJackpotElementDataCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotElementDataCalculator>().WithParameter(TypedParameter.From(NamedJackpot.Jackpot2)).As<IJackpotElementDataCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotElementDataCalculator>().WithParameter(TypedParameter.From(NamedJackpot.Jackpot3)).As<IJackpotElementDataCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<Slot286JackpotElementDataCalculator>().WithParameter(TypedParameter.From(NamedJackpot.Jackpot4)).As<IJackpotElementDataCalculator>().InstancePerLifetimeScope();
            builder.RegisterType<ProgressiveStatesJackpotWinItemsProvider>().As<IJackpotWinItemsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<RegularLineCellsBuilder>().As<IJackpotLineCellsBuilder>().InstancePerLifetimeScope();
            // Integration indexes 0–3 match the keys of JackpotProgressiveIds in
            // Slot286JackpotConfig. Changing one side without the other breaks the pairing.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig()
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                {
                    { NamedJackpot.Jackpot1, 0 },
                    { NamedJackpot.Jackpot2, 1 },
                    { NamedJackpot.Jackpot3, 2 },
                    { NamedJackpot.Jackpot4, 3 },
                },
            }).As<IJackpotTypeToIntegrationMappingConfig>().InstancePerLifetimeScope();
            // Ids 13–16 match the ids in Slot286JackpotConfig's two maps. For example, Jackpot3
            // maps to 15 here and 15 maps back to Jackpot3 there.
            builder.Register(c => new JackpotTypeToIdMappingConfig()
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>()
                {
                    { NamedJackpot.Jackpot1, 13 },
                    { NamedJackpot.Jackpot2, 14 },
                    { NamedJackpot.Jackpot3, 15 },
                    { NamedJackpot.Jackpot4, 16 },
                },
            }).As<IJackpotTypeToIdMappingConfig>().InstancePerLifetimeScope();
            // Only a "Default" panel is described. Its root node is named "jackpot", and element
            // nodes are named by filling the format placeholder, so a value of 2 would give
            // "jackpot_2".
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig()
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>()
                {
                    {
                        "Default",
                        new JackpotPanelStructureSubConfig()
                        {
                            RootJackpotPanel = "jackpot",
                            JackpotElementPattern = "jackpot_{0}",
                        }
                    },
                },
            }).As<IJackpotPanelNodesCommonStructureConfig>().InstancePerLifetimeScope();
            // A kerning of 1 is the default spacing for jackpot panel cells.
            builder.Register(c => new JackpotCellsPropsProviderConfig()
            {
                DefaultKerning = 1,
            }).As<IJackpotCellsPropsProviderConfig>().InstancePerLifetimeScope();
        }
    }
}
