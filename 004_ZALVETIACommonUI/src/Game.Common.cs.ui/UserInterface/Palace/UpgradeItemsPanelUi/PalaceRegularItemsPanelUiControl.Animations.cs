/*
 * Implements dimming by posting On or Off to the dim node's state machine. Highlight calls are
 * accepted but do nothing for this panel.
 */
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalaceRegularItemsPanelUiControl
    {
        public Task DimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.On, token);
        }

        public Task UndimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.Off, token);
        }

        public void HighlightComponent() { }

        public void UnhighlightComponent() { }
    }
}
