/*
 * Builds the jackpot display control for one named jackpot across every panel listed in the
 * structure config. CreateControl asks GetControl for a text-field control for each panel key and
 * wraps these controls in a CompositeJackpotControl.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Item.Control;

namespace TelmeRia.Slot.Slot.Slot290.Jackpot
{
    public class Slot290JackpotControlFactory : IJackpotControlFactory
    {
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig _typeToIdMappingConfig;
        private readonly JackpotCommonPanelUiHolder _commonHolder;
        private readonly NamedJackpot _jackpotType;

        public Slot290JackpotControlFactory(IJackpotPanelNodesCommonStructureConfig structureConfig,
            IJackpotTypeToIntegrationMappingConfig typeToIdMappingConfig, JackpotCommonPanelUiHolder commonHolder,
            NamedJackpot jackpotType)
        {
            _structureConfig = structureConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _jackpotType = jackpotType;
            _commonHolder = commonHolder;
        }

        public IJackpotControl? CreateControl()
        {
            // Creates one child for each entry in Panels, in the config's enumeration order. With
            // no panels, the composite has no children.
            return new CompositeJackpotControl(_structureConfig.Panels.Select(p => GetControl(p.Key)).ToList());
        }

        private IJackpotControl? GetControl(string panelId)
        {
            // The same id is looked up for each panel, because the factory serves a single jackpot
            // type.
            var id = _typeToIdMappingConfig.TypeToIdMapping[_jackpotType];
            var holder = _commonHolder.GetMainContainer(panelId);
            // JackpotElementPattern is a composite format string filled with the id. A pattern
            // such as "jackpot_{0}" with id 3 gives "jackpot_3", the node id searched for in that
            // panel's main container.
            var elementName = string.Format(_structureConfig.Panels[panelId].JackpotElementPattern, id);
            return new TextFieldJackpotControl(holder.FindById<Monosyne.Scene.V3.BitmapTextNode>(elementName), _jackpotType);
        }
    }
}
