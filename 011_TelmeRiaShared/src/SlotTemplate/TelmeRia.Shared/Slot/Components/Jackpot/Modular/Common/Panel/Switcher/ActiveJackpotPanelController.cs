using System.Linq;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.Switcher
{
    /// <summary>
    /// Which of the machine's jackpot panels (JackpotPanels: base game, re-spins, free spins...) is shown: the one
    /// enabled is shown and the others hidden; the first panel of the structure config at the start.
    /// </summary>
    public class ActiveJackpotPanelController : IActiveJackpotPanelController, IActiveJackpotPanelProvider
    {
        private readonly IJackpotPanelNodesCommonStructureConfig _structureConfig;
        private readonly JackpotCommonPanelUiHolder _uiHolder;
        private string _activePanel;

        public ActiveJackpotPanelController(IJackpotPanelNodesCommonStructureConfig structureConfig, JackpotCommonPanelUiHolder uiHolder)
        {
            _structureConfig = structureConfig;
            _uiHolder = uiHolder;
            _activePanel = _structureConfig.Panels.Keys.FirstOrDefault();
        }

        public void EnablePanel(string panelId)
        {
            EnableStaticPanel(panelId);
        }

        public void EnableStaticPanel(string panelId)
        {
            _activePanel = panelId;
            foreach (var panel in _structureConfig.Panels.Keys)
            {
                var container = _uiHolder.GetMainContainer(panel);
                if (container != null)
                    container.Visible = panel == panelId;
            }
        }

        public string GetActivePanel()
        {
            return _activePanel;
        }
    }
}
