/*
 * Drives state machine animations on jackpot panel items. At construction it builds, for each
 * configured panel key, a map from jackpot id to a lazily resolved ControlNode. The node is found
 * in the slot scene by formatting the panel's element pattern with the id. Neither the scene nor
 * the nodes are searched until a state is first posted. SetState and SetStateAsync then pick the
 * panel reported as active and post the state to that panel's item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Animation
{
    public class JackpotPanelItemAnimationController
    {
        private readonly IActiveJackpotPanelProvider _activeJackpotPanelProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IJackpotTypeToIntegrationMappingConfig _integrationMappingConfig;
        private readonly IDictionary<string, IDictionary<int, Lazy<ControlNode>>> _jackpotItems;
        
        public JackpotPanelItemAnimationController(ISlotSceneProvider slotSceneProvider, 
            IJackpotPanelNodesCommonStructureConfig structureConfig, IJackpotTypeToIntegrationMappingConfig integrationMappingConfig,
            IActiveJackpotPanelProvider activeJackpotPanelProvider)
        {
            _slotSceneProvider = slotSceneProvider;
            _integrationMappingConfig = integrationMappingConfig;
            _activeJackpotPanelProvider = activeJackpotPanelProvider;
            // Duplicate panel keys cause ToDictionary to throw here, during construction.
            _jackpotItems = structureConfig.Panels
                .ToDictionary(p => p.Key, p => GetJackpotElementsForPanel(p.Value));
        }
        
        private IDictionary<int, Lazy<ControlNode>> GetJackpotElementsForPanel(JackpotPanelStructureSubConfig panelConfig)
        {
            // The panel root is searched only once per panel. Every item of the panel then reuses
            // that cached result.
            var panel = new Lazy<ContainerNode>(()
                => _slotSceneProvider.SlotScene.FindById<ContainerNode>(panelConfig.RootJackpotPanel));
            
            // The map is keyed by mapping value, so two jackpot types with the same id cause a
            // throw at construction. For example, a pattern of "jp_{0}" with id 3 looks up "jp_3".
            return _integrationMappingConfig
                .TypeToIdMapping
                .ToDictionary(p => p.Value,
                    p => new Lazy<ControlNode>(() => panel.Value.FindById<ControlNode>(string.Format(panelConfig.JackpotElementPattern, p.Value))));
        }
        
        public void SetState(int id, string state)
        {
            var panelType = _activeJackpotPanelProvider.GetActivePanel();
            // An unknown active panel or id throws KeyNotFoundException. The first access to an id
            // triggers the scene lookup for its node.
            _jackpotItems[panelType][id].Value.PostStateMachineEvent(state);
        }
        
        public Task SetStateAsync(int id, string state, CancellationToken token)
        {
            var panelType = _activeJackpotPanelProvider.GetActivePanel();
            // The token is passed to the post call and also applied to the returned task through
            // WithCancellation.
            return _jackpotItems[panelType][id].Value.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
