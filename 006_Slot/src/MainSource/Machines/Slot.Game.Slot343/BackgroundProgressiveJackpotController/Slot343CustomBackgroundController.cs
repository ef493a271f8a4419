/*
 * Drives four scene nodes between a regular look and a free-spins look by posting named events to
 * their state machines. ChangeToRegular and ChangeToFS each post one event to the background, the
 * progress bar, the spins button and the dimmed panel, in the same order. Each node is looked up
 * by id only on its first use, so the slot scene need not exist when the controller is built, only
 * by the first call.
 */
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot343.Progress;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot343
{
    public class Slot343CustomBackgroundController
    {
        private readonly IProgressBarSizeCalculator _sizeCalculator;

        private Lazy<ControlNode> _background;
        private Lazy<ControlNode> _progressBar;
        private Lazy<ControlNode> _button;
        private Lazy<ControlNode> _dimmedPanel;

        public Slot343CustomBackgroundController(ISlotSceneProvider slotSceneProvider, IProgressBarSizeCalculator sizeCalculator)
        {
            _sizeCalculator = sizeCalculator;
            _background = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("bg_top"));
            _progressBar = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("spin_progress"));
            _button = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("spins_button"));
            _dimmedPanel = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("dimmed_panel"));
        }

        public void ChangeToRegular()
        {
            _background.Value.PostStateMachineEvent("bg_0");

            var progressBarSize = _sizeCalculator.CalculateSize();
            // A result of -1 is posted as show_0, and any other value passes through unchanged, so
            // 3 gives show_3.
            if (progressBarSize == -1)
                progressBarSize = 0;
            _progressBar.Value.PostStateMachineEvent($"show_{progressBarSize}");

            _button.Value.PostStateMachineEvent("show");

            _dimmedPanel.Value.PostStateMachineEvent("show_1_2");
        }

        public void ChangeToFS()
        {
            _background.Value.PostStateMachineEvent("bg_1");

            _progressBar.Value.PostStateMachineEvent("hide");

            _button.Value.PostStateMachineEvent("hide");

            _dimmedPanel.Value.PostStateMachineEvent("dimmed_1_2");
        }
    }
}
