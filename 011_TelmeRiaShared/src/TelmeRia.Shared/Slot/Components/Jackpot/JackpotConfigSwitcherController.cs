/*
 * Lets a bonus game put its own jackpot panels and jackpot id mappings in place for a while, and
 * later restores the machine's own. The constructor copies the three configs' dictionaries once.
 * SwitchAsync and SwitchToDefaultAsync then rewrite the configs' own dictionaries in place, so
 * every holder of those config objects sees the change. Each switch hides the nodes shown by the
 * previous switch, shows the new ones and calls the panel controller's Update. Both methods finish
 * synchronously and return a completed task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Controller;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    /// <summary>
    /// Switches the jackpot panel to other panels for a while (a bonus game's own panel): the panels' structure and the
    /// jackpots' id mappings are replaced by the given ones, the given panel nodes are shown, and the panel is updated;
    /// <see cref="SwitchToDefaultAsync"/> puts the machine's own configuration back.
    /// </summary>
    public class JackpotConfigSwitcherController
    {
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;
        private readonly IJackpotTypeToIdMappingConfig _typeToIdMappingConfig;
        private readonly IJackpotTypeToIntegrationMappingConfig _typeToIntegrationMappingConfig;
        private readonly IJackpotPanelController _jackpotPanelController;

        private readonly Dictionary<string, JackpotPanelStructureSubConfig> _defaultPanels;
        private readonly Dictionary<NamedJackpot, int> _defaultTypeToId;
        private readonly Dictionary<NamedJackpot, int> _defaultTypeToIntegration;
        /// <summary>
        /// The nodes shown by the last SwitchAsync, which the next switch hides. It starts as an
        /// empty array and is never set to null.
        /// </summary>
        private IReadOnlyList<ContainerNode> _switchedPanelRoots = new ContainerNode[0];

        public JackpotConfigSwitcherController(
            IJackpotPanelNodesCommonStructureConfig structureConfig,
            IJackpotTypeToIdMappingConfig typeToIdMappingConfig,
            IJackpotTypeToIntegrationMappingConfig typeToIntegrationMappingConfig,
            IJackpotPanelController jackpotPanelController)
        {
            _structureConfig = structureConfig;
            _typeToIdMappingConfig = typeToIdMappingConfig;
            _typeToIntegrationMappingConfig = typeToIntegrationMappingConfig;
            _jackpotPanelController = jackpotPanelController;

            // These are copies, not references. The configs' dictionaries are cleared and refilled
            // at each switch, so holding them directly would lose the defaults at the first
            // switch.
            _defaultPanels = new Dictionary<string, JackpotPanelStructureSubConfig>(structureConfig.Panels);
            _defaultTypeToId = new Dictionary<NamedJackpot, int>(typeToIdMappingConfig.TypeToIdMapping);
            _defaultTypeToIntegration = new Dictionary<NamedJackpot, int>(typeToIntegrationMappingConfig.TypeToIdMapping);
        }

        /// <summary>
        /// Uses the given panels (those of <paramref name="panelIds"/>), jackpot ids (<paramref name="typeToIdMapping"/>) and
        /// integration ids (<paramref name="typeToIntegrationMapping"/>), shows the given panel nodes and updates the panel.
        /// </summary>
        public Task SwitchAsync(List<string> panelIds, Dictionary<string, JackpotPanelStructureSubConfig> panels,
            Dictionary<NamedJackpot, int> typeToIdMapping, Dictionary<NamedJackpot, int> typeToIntegrationMapping,
            CancellationToken token, params ContainerNode[] panelRoots)
        {
            // A cancelled token throws before any config is touched, so the current state stays as
            // it was.
            token.ThrowIfCancellationRequested();

            // Only the panels named in panelIds are kept: if panels holds "a", "b" and "c" and
            // panelIds is ["b"], the config ends with just "b". An id missing from panels throws
            // KeyNotFoundException here, before any config changes.
            var switchedPanels = new Dictionary<string, JackpotPanelStructureSubConfig>();
            foreach (var panelId in panelIds)
            {
                switchedPanels[panelId] = panels[panelId];
            }

            Replace(_structureConfig.Panels, switchedPanels);
            Replace(_typeToIdMappingConfig.TypeToIdMapping, typeToIdMapping);
            Replace(_typeToIntegrationMappingConfig.TypeToIdMapping, typeToIntegrationMapping);

            // Hiding the previous switch's nodes first means a second SwitchAsync with no
            // SwitchToDefaultAsync in between leaves only the new nodes visible. Null entries are
            // skipped.
            foreach (var panelRoot in _switchedPanelRoots)
            {
                if (panelRoot != null)
                {
                    panelRoot.Visible = false;
                }
            }
            // An explicit null for panelRoots becomes an empty array, which keeps the field
            // non-null.
            _switchedPanelRoots = panelRoots ?? new ContainerNode[0];
            foreach (var panelRoot in _switchedPanelRoots)
            {
                if (panelRoot != null)
                {
                    panelRoot.Visible = true;
                }
            }

            // Called last, so the panel's items update against the replaced configs and the new
            // node visibility.
            _jackpotPanelController.Update();
            return Task.CompletedTask;
        }

        /// <summary>Puts the machine's own panels and jackpot ids back, hides the switched panel nodes and updates the panel.</summary>
        public Task SwitchToDefaultAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            Replace(_structureConfig.Panels, _defaultPanels);
            Replace(_typeToIdMappingConfig.TypeToIdMapping, _defaultTypeToId);
            Replace(_typeToIntegrationMappingConfig.TypeToIdMapping, _defaultTypeToIntegration);

            foreach (var panelRoot in _switchedPanelRoots)
            {
                if (panelRoot != null)
                {
                    panelRoot.Visible = false;
                }
            }
            _switchedPanelRoots = new ContainerNode[0];

            _jackpotPanelController.Update();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Clears and refills target in place rather than assigning a new dictionary, so the config
        /// keeps the same dictionary instance.
        /// </summary>
        private static void Replace<TKey, TValue>(IDictionary<TKey, TValue> target, IDictionary<TKey, TValue> source)
        {
            target.Clear();
            foreach (var pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
