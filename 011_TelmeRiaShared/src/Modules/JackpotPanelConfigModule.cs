/*
 * Registers the fixed configuration objects of the jackpot panel: how jackpot types map to numeric
 * ids, which scene nodes make up a panel and its items, and the tuning values for counting and
 * fake counting. Each object is built by a lambda when first resolved and shared per lifetime
 * scope. It is exposed only through its interface, so consumers such as the control factories read
 * it without knowing the concrete class. None of the lambdas use the component context, so these
 * registrations depend on no other service.
 */
using Autofac;
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Fake;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Counting.Props;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Counting;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Static;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Module
{
    public class JackpotPanelConfigModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            #region TYPE MAPPING
            // Mini through Grand map to ids 0 through 4. The collection initializer calls Add, so
            // a repeated key would throw when this lambda first runs.
            builder.Register(c => new JackpotTypeToIdMappingConfig()
            {
                TypeToIdMapping =
                    new Dictionary<NamedJackpot, int>
                    {
                        { NamedJackpot.Mini,    0 },
                        { NamedJackpot.Minor,   1 },
                        { NamedJackpot.Major,   2 },
                        { NamedJackpot.Mega,    3 },
                        { NamedJackpot.Grand,   4 },
                    },
            }).As<IJackpotTypeToIdMappingConfig>()
            .InstancePerLifetimeScope();
            #endregion TYPE MAPPING

            #region PAYTABLE ICONS
            // Registered with an empty map, so this configuration pairs no jackpot id with a
            // paytable icon id.
            builder.Register(c => new JackpotPaytableIconToIdMappingConfig()
            {
                JackpotIdToIconId =
                    new Dictionary<int, int>()
            }).As<IJackpotPaytableIconToIdMappingConfig>()
            .InstancePerLifetimeScope();
            #endregion PAYTABLE ICONS

            #region INTEGRATION COMMON
            // The control factories take their jackpot id from this mapping, not from
            // IJackpotTypeToIdMappingConfig above. Both give the same 0 to 4 ids today, but
            // editing one does not change the other.
            builder.Register(c => new JackpotTypeToIntegrationMappingConfig()
            {
                TypeToIdMapping = new Dictionary<NamedJackpot, int>
                {
                    { NamedJackpot.Mini,    0 },
                    { NamedJackpot.Minor,   1 },
                    { NamedJackpot.Major,   2 },
                    { NamedJackpot.Mega,    3 },
                    { NamedJackpot.Grand,   4 },
                },
            }).As<IJackpotTypeToIntegrationMappingConfig>()
            .InstancePerLifetimeScope();

            // Its keys are the panel ids the factories iterate, so this single "Default" entry
            // yields one control per jackpot. The root panel node is "slot_top_panel", and
            // JackpotElementPattern is a composite format string with one {0} placeholder.
            builder.Register(c => new JackpotPanelNodesCommonStructureConfig()
            {
                Panels = new Dictionary<string, JackpotPanelStructureSubConfig>
                {
                    {
                        "Default",
                        new JackpotPanelStructureSubConfig
                        {
                            RootJackpotPanel    = "slot_top_panel",
                            JackpotElementPattern    = "jackpot_item_{0}", 
                        }
                    }
                }
            }).As<IJackpotPanelNodesCommonStructureConfig>()
            .InstancePerLifetimeScope();
            #endregion INTEGRATION COMMON

            #region INTEGRATION STRUCTURE STATIC
            // Name of the amount text node for the static text structure.
            builder.Register(c => new JackpotPanelNodesStaticTextStructureConfig()
            {
                JackpotAmountText     = "jp_txt"
            }).As<IJackpotPanelNodesStaticTextStructureConfig>()
            .InstancePerLifetimeScope();
            #endregion INTEGRATION STRUCTURE STATIC

            #region INTEGRATION STRUCTURE COUNTING
            // Node names for counting items; the counting factory gets the sample cell text node
            // and the cell holder container through its UI provider and builds the cell line from
            // them.
            builder.Register(c => new JackpotPanelNodesCountingStructureConfig()
            {
                CellSampleNodeId    = "symbol_txt",
                CellHolderNodeId    = "symbol_holder", 
            }).As<IJackpotPanelNodesCountingStructureConfig>()
            .InstancePerLifetimeScope();
            #endregion INTEGRATION STRUCTURE COUNTING

            #region COUNTING COMMON
            builder.Register(c => new JackpotCommonCountingConfig()
            {
                JackpotDigitsBufferSize  = 50,
                JackpotShiftDuration     = 250,
            }).As<IJackpotCommonCountingConfig>()
            .InstancePerLifetimeScope();

            // Kerning 0.7 is the default for cells, and the mapping adds a character-specific
            // shift of 0.2 for '1' only.
            builder.Register(c => new JackpotCellsPropsProviderConfig()
            {
                DefaultKerning       = 0.7f,
                CellSymbolShiftMapping = new Dictionary<char, float>
                {
                    { '1',  0.2f },
                },
            }).As<IJackpotCellsPropsProviderConfig>()
            .InstancePerLifetimeScope();

            builder.Register(c => new JackpotFakeCountingConfig()
            {
                CountingDelta       = 300,
                CountingStepAmount  = 1,
                CountingStepDelays  = 50
            }).As<IJackpotFakeCountingConfig>()
            .InstancePerLifetimeScope();
            #endregion COUNTING COMMON
        }
    }
}
