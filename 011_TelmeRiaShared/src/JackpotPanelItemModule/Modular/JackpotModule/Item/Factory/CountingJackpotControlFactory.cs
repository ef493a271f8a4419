/*
 * Builds the on-screen control for one jackpot whose amount is drawn as a line of counting cells.
 * For each panel key in the common structure config, it maps the jackpot type to its integration
 * id. It then asks the counting UI provider for that panel's sample text node and cell holder, and
 * has the line cells builder turn them into cells. Each set of cells is wrapped in a
 * CountingFieldJackpotControl driven by the frame pulse, and all of these are combined into one
 * CompositeJackpotControl.
 */
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Factory
{
    public class CountingJackpotControlFactory : IJackpotControlFactory
    {
        private readonly IJackpotPanelNodesCommonStructureConfig    _structureConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig     _typeToIdMappingConfig;
        private readonly JackpotPanelCountingUiElementsProvider     _countingUiElementsProvider;
        private readonly IJackpotLineCellsBuilder                   _lineCellsBuilder;
        private readonly IFramePulse                                _framePulse;

        /// <summary>
        /// Jackpot this factory serves; it is given per registration, so one factory builds
        /// controls for one jackpot only.
        /// </summary>
        private readonly NamedJackpot                               _jackpotType;

        public CountingJackpotControlFactory(
            IJackpotPanelNodesCommonStructureConfig     structureConfig,
            IJackpotTypeToIntegrationMappingConfig      typeToIdMappingConfig, 
            JackpotPanelCountingUiElementsProvider      countingUiElementsProvider,
            IJackpotLineCellsBuilder                    lineCellsBuilder,
            IFramePulse                                 framePulse,
            NamedJackpot                                jackpotType)
        {
            _jackpotType                = jackpotType;
            _structureConfig            = structureConfig;
            _typeToIdMappingConfig      = typeToIdMappingConfig;
            _countingUiElementsProvider = countingUiElementsProvider;
            _lineCellsBuilder           = lineCellsBuilder;
            _framePulse                 = framePulse;
        }

        public IJackpotControl CreateControl()
        {
            // ToList runs the lazy Select at once, so every panel's control is built inside this
            // call. With the config module's single "Default" panel the composite holds one
            // control, and an empty Panels map gives an empty composite.
            return new CompositeJackpotControl(_structureConfig.Panels
                .Select(p => GetControl(p.Key))
                .ToList());
        }

        private IJackpotControl GetControl(string panelId)
        {
            // Looked up again for each panel. With the Dictionary the config module registers,
            // Major maps to 2, so the provider is asked for (2, "Default"). A jackpot type absent
            // from the mapping makes the indexer throw KeyNotFoundException, which aborts
            // CreateControl.
            int                jackpotId     = _typeToIdMappingConfig.TypeToIdMapping[_jackpotType];
            BitmapTextNode     line          = _countingUiElementsProvider.GetSampleCellTextNode(jackpotId, panelId);
            ContainerNode      lineHolder    = _countingUiElementsProvider.GetCellHolder(jackpotId, panelId);
            var                lineCells     = _lineCellsBuilder.BuildCountingLine(line, lineHolder);

            return new CountingFieldJackpotControl(_framePulse, lineCells, _jackpotType);  
        }
    }
}
