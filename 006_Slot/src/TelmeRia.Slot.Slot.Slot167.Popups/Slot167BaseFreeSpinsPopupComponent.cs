/*
 * Base for free-spin popups. It finds a scene node by the name each subclass supplies and plays
 * its "show" state. Initialize must run first, because ShowPopupAsync uses the node found there.
 */
namespace TelmeRia.Slot.Slot.Slot167.Popups {
    using TelmeRia.Core;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Scene;

    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    using System.Threading.Tasks;


    abstract class Slot167BaseFreeSpinsPopupComponent
        : SlotComponent
    {
        protected readonly ISlotSceneProvider SlotSceneProvider;

        protected ControlNode PopupSceneObject;

        protected abstract string PopupSceneObjectName { get; }


        public Slot167BaseFreeSpinsPopupComponent(ISlotSceneProvider slotSceneProvider)
        {
            SlotSceneProvider = slotSceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Searched once in the slot scene; subclasses reach it through PopupSceneObject.
            PopupSceneObject = SlotSceneProvider.SlotScene.BfSearch<ControlNode>(PopupSceneObjectName);
        }

        protected virtual Task ShowPopupAsync()
        {
            // The returned task lets callers wait until the "show" event has been handled by the
            // node's state machine.
            return PopupSceneObject.PostStateMachineEventAsync("show");
        }
    }
}
