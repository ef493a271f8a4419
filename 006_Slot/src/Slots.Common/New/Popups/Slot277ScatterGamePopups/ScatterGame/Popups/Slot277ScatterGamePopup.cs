/*
 * Popup layout for the scatter game, loaded from the scene resource named in its attribute.
 * InitializeComponents finds the start button and the popup_types node. Initialize then posts the
 * free spin type's ScatterPopupState to that node's state machine to show the matching variant,
 * and WaitStartButtonPress lets callers await the next click.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources.Slot;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot277.ScatterGame.PopupControllers;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame.Popups
{
    [SlotResource("slot/popups/common_scatter/scene.object")]
    public class Slot277ScatterGamePopup : PopupV3Layout<Unit>
    {
        private ButtonNode _startButton;
        private AbstractNode _popupTypesHolder;
        
        public Slot277ScatterGamePopup(ContainerNode node)
            : base(node)
        {
        }

        public virtual void Initialize(Slot277ScatterGamePopupDto popupDto)
        {
            // Relies on InitializeComponents having already set _popupTypesHolder.
            _popupTypesHolder.PostStateMachineEvent(popupDto.FreeSpinType.ScatterPopupState);
        }

        public Task WaitStartButtonPress()
        {
            // FromEvent receives both the attach and detach actions for Clicked, together with
            // _cancelationToken.
            return TaskHelpers.FromEvent(
                e => _startButton.Clicked += e,
                e => _startButton.Clicked -= e,
                _cancelationToken);
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _startButton = _sceneObject.FindById<ButtonNode>("item0");
            _popupTypesHolder = FindById<AbstractNode>("popup_types");
        }
    }
}
