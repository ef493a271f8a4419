/*
 * Base for info tooltip controls; it drives show and hide through state machine events posted to
 * the scene object.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Screen;

namespace TelmeRia.Shared.Slot.Components.InfoTooltip.DynamicAssets.Templates
{
    public abstract class DynamicAssetsInfoTooltipUiControlBase : UiControl
    {
        /// <summary>
        /// Exposes the root scene node so the holder can add it to the scene.
        /// </summary>
        public AbstractNode Node => _sceneObject;

        public DynamicAssetsInfoTooltipUiControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        public Task ShowTooltipAsync(CancellationToken token)
        {
            // WithCancellation lets the caller stop waiting on cancellation even if the posted
            // event task has not finished.
            return _sceneObject.PostStateMachineEventAsync("show_tooltip", token).WithCancellation(token);
        }

        public Task HideTooltipAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("hide_tooltip", token).WithCancellation(token);
        }
    }
}
