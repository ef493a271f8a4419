/*
 * Tracks which jackpot panel counts as active without switching any panel on screen. The active id
 * starts as the key of the first configured panel and changes only through EnableStaticPanel.
 * EnablePanel does nothing, so enabling a regular panel leaves the reported panel unchanged.
 */
using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;

namespace TelmeRia.Slot.Slot.Slot385.Jackpot
{
    public class Slot385FakeActivationJackpotPanelController : IActiveJackpotPanelController, IActiveJackpotPanelProvider
    {
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;
        private readonly JackpotCommonPanelUiHolder _uiHolder;
        private string _activePanel;

        public Slot385FakeActivationJackpotPanelController(IJackpotPanelNodesCommonStructureConfig structureConfig, JackpotCommonPanelUiHolder uiHolder)
        {
            _structureConfig = structureConfig;
            _uiHolder = uiHolder;
            // LINQ First throws when the configured panel collection is empty, so at least one
            // panel must exist.
            _activePanel = _structureConfig.Panels.First().Key;
        }

        public void EnablePanel(string panelId)
        {
        }

        public void EnableStaticPanel(string panelId)
        {
            _activePanel = panelId;
        }

        public string GetActivePanel()
        {
            return _activePanel;
        }
    }
}
