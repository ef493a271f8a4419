/*
 * Builds the counting jackpot displays for one jackpot type across the jackpot panels.
 * CreateControl asks GetControl for a control for each panel key in the structure config, drops
 * the panels that return null, and wraps the rest in one composite control. Each control is a
 * counting line that the line cells builder makes from that panel's sample cell text node and cell
 * holder, driven by the frame pulse.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Jackpots
{
    public class Slot390CountingJackpotControlFactory : IJackpotControlFactory
    {
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig _typeToIdMappingConfig;
        private readonly JackpotPanelCountingUiElementsProvider _countingUiElementsProvider;
        private readonly IJackpotLineCellsBuilder _lineCellsBuilder;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// The jackpot type this factory serves. It selects the integration id and decides which
        /// panels are skipped.
        /// </summary>
        private readonly NamedJackpot _jackpotType;
        
        public Slot390CountingJackpotControlFactory(IJackpotPanelNodesCommonStructureConfig structureConfig, IJackpotTypeToIntegrationMappingConfig typeToIdMappingConfig,
            JackpotPanelCountingUiElementsProvider countingUiElementsProvider, IJackpotLineCellsBuilder lineCellsBuilder, IFramePulse framePulse, NamedJackpot jackpotType)
        {
            _jackpotType = jackpotType;
            _structureConfig = structureConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _countingUiElementsProvider = countingUiElementsProvider;
            _lineCellsBuilder = lineCellsBuilder;
            _framePulse = framePulse;
        }

        public IJackpotControl CreateControl()
        {
            // An empty panel set, or one where every panel is skipped, still produces a composite,
            // just with no children.
            var allControls = _structureConfig.Panels.Select(p=>GetControl(p.Key)).Where(c=>c!=null).ToList();
            return new CompositeJackpotControl(allControls);
        }

        private IJackpotControl GetControl(string panelId)
        {
            if (IsBaseGameOrFreeSpinPanel(panelId))
            {
                return null;
            }
            
            // The type is mapped to its integration id. That id, together with the panel id,
            // locates the panel's sample cell text node and cell holder.
            var id = _typeToIdMappingConfig.TypeToIdMapping[_jackpotType];
            var sampleCellTextNode = _countingUiElementsProvider.GetSampleCellTextNode(id, panelId);
            var cellHolder = _countingUiElementsProvider.GetCellHolder(id, panelId);
            var lineCells = _lineCellsBuilder.BuildCountingLine(sampleCellTextNode, cellHolder);
            return new CountingFieldJackpotControl(_framePulse, lineCells, _jackpotType);
        }

        private bool IsBaseGameOrFreeSpinPanel(string panelId)
        {
            // Example: for a non-social type, "BaseGame" and "FreeSpins" return true and get no
            // control. For the Social type this always returns false, so every panel, those two
            // included, gets a control.
            return (panelId == "BaseGame" || panelId == "FreeSpins") && _jackpotType!=NamedJackpot.Social;
        }
    }
}
