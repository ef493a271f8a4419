/*
 * Builds the control for one jackpot whose amount is shown as a single static text node. For each
 * panel key in the common structure config, it maps the jackpot type to its integration id and
 * fetches that panel's text node from the static text UI provider. Each node is wrapped in a
 * TextFieldJackpotControl, and all of them are combined in a CompositeJackpotControl.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Factory
{
    public class TextJackpotControlFactory : IJackpotControlFactory
    {
        private readonly IJackpotPanelNodesCommonStructureConfig    _structureConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig     _typeToIdMappingConfig;
        private readonly NamedJackpot                               _jackpotType;
        private readonly JackpotPanelStaticTextUiProvider           _textNodeUiProvider;

        public TextJackpotControlFactory(
            IJackpotPanelNodesCommonStructureConfig     structureConfig,
            IJackpotTypeToIntegrationMappingConfig      typeToIdMappingConfig, 
            JackpotPanelStaticTextUiProvider            textNodeUiProvider, 
            NamedJackpot                                jackpotType)
        {
            _structureConfig        = structureConfig;
            _typeToIdMappingConfig  = typeToIdMappingConfig;
            _jackpotType            = jackpotType;

            _textNodeUiProvider     = textNodeUiProvider;
        }

        public IJackpotControl CreateControl()
        {
            // ToList builds every panel's text control now, not later when the composite's list is
            // first enumerated.
            return new CompositeJackpotControl(_structureConfig.Panels
                .Select(p => GetControl(p.Key)).
                ToList());
        }

        private IJackpotControl GetControl(string panelId)
        {
            // A jackpot type missing from this mapping makes the indexer throw, so no control is
            // returned for any panel.
            int jackpotId   = _typeToIdMappingConfig.TypeToIdMapping[_jackpotType];

            return new TextFieldJackpotControl(_textNodeUiProvider.GetTextNodeForItem(jackpotId, panelId),  _jackpotType);
        }
    }
}
