using System;
using System.Collections.Generic;
using ZALVETIA.Common.UserInterface.GameIconFactory;
using ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// One slot machine as a lobby icon shows it: its id, its click actions and the overlays added to it while it is shown.
    /// </summary>
    public class SlotModel : ICloneable
    {
        private readonly List<IconOverlay> _dynamicOverlays = new List<IconOverlay>();

        public int MachineId { get; set; }
        public bool IsMca { get; set; }
        public Action<ILobbyIconUiControl, int, GameIconLocation> ClickAction { get; set; }
        public Action<int, GameIconLocation> LongClickAction { get; set; }

        public IReadOnlyList<IconOverlay> DynamicOverlays => _dynamicOverlays;

        public event Action<IconOverlay> OverlayAdded;
        public event Action<IconOverlay> OverlayRemoved;
        public event Action<float> DownloadProgress;
        public event Action<string> LockAnimationTrigger;
        public event Action<string> PrizePoolUpdate;
        public event Action Deinitialized;

        public void AddDynamicOverlay(IconOverlay overlay)
        {
            if (_dynamicOverlays.Contains(overlay))
            {
                return;
            }

            _dynamicOverlays.Add(overlay);
            OverlayAdded?.Invoke(overlay);
        }

        public object Clone()
        {
            var clone = new SlotModel
            {
                MachineId = MachineId,
                IsMca = IsMca,
                ClickAction = ClickAction,
                LongClickAction = LongClickAction
            };
            clone._dynamicOverlays.AddRange(_dynamicOverlays);
            return clone;
        }

        /// <summary>
        /// The lobby drops the model: the views bound to it let it go.
        /// </summary>
        public virtual void Deinitialize()
        {
            Deinitialized?.Invoke();
            _dynamicOverlays.Clear();
            OverlayAdded = null;
            OverlayRemoved = null;
            DownloadProgress = null;
            LockAnimationTrigger = null;
            PrizePoolUpdate = null;
            Deinitialized = null;
        }
    }

    /// <summary>
    /// The slot model of a place that shows no machine yet (after the lobby's cache is reset).
    /// </summary>
    public class NullSlotModel : SlotModel
    {
    }
}
