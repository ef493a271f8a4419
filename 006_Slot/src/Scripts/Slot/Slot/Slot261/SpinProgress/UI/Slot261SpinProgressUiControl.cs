using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot261.SpinProgress.UI
{
    /// <summary>
    /// The spin progress panel of slot 261 and the slots built on it: its items (item_0, item_1, ...) show "win" up to
    /// the progress and "default" after it; the panel is "static" or "dimmed", and "show_{size}" shows the bar's size.
    /// </summary>
    public class Slot261SpinProgressUiControl : ISlot261SpinProgressUiControl
    {
        private readonly ControlNode _container;
        private readonly IList<ControlNode> _items;
        private int _progress;

        public int Progress
        {
            get => _progress;
            set
            {
                _progress = value;
                UpdateProgress();
            }
        }

        public Slot261SpinProgressUiControl(ControlNode container)
        {
            _container = container;
            _items = container.FindAllByPattern("item_{0}").Cast<ControlNode>().ToList();
        }

        public virtual void SetEnabled(bool isEnabled)
        {
            _container.PostStateMachineEvent(isEnabled ? "static" : "dimmed");
        }

        public virtual Task ChangeProgressBarSize(int size, CancellationToken token)
        {
            _container.PostStateMachineEvent($"show_{size}");
            return Task.CompletedTask;
        }

        public virtual void ResetProgressSize()
        {
            foreach (var item in _items)
            {
                item.PostStateMachineEvent("default");
            }
        }

        protected virtual void UpdateProgress()
        {
            for (var index = 0; index < _items.Count; index++)
            {
                _items[index].PostStateMachineEvent(index < Progress ? "win" : "default");
            }
        }
    }
}
