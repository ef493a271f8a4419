using System;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Progress;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot277.Progress.Controllers
{
    /// <summary>
    /// Shows the progress of slot 277 (its holder, named by the progress config) in the regular spins and hides it in
    /// the free spins, through the holder's "show" and "hide" states.
    /// </summary>
    public class Slot277ProgressAppearingController
    {
        private readonly Lazy<AbstractNode> _progressHolder;

        public Slot277ProgressAppearingController(ISlotSceneProvider sceneProvider, ISlot277ProgressConfig config)
        {
            _progressHolder = new Lazy<AbstractNode>(() =>
                sceneProvider.SlotScene.FindById<AbstractNode>(config.ProgressHolderName));
        }

        public void Show()
        {
            _progressHolder.Value?.PostStateMachineEvent("show");
        }

        public void Hide()
        {
            _progressHolder.Value?.PostStateMachineEvent("hide");
        }
    }
}
