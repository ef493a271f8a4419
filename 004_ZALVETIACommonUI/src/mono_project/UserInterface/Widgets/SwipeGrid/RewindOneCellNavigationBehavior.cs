/*
 * Relays the four arrow clicks of a navigation control as events tagged with their direction, and
 * pushes page-index updates back to that control. While IsPaused is true, clicks and updates are
 * dropped rather than queued, so nothing is replayed on resume. Dispose detaches the four handlers
 * the constructor attached.
 */
using System;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;

namespace ZALVETIA.Common.UI.UserInterface.Widgets.SwipeGrid
{
    public class RewindOneCellNavigationBehavior : IGridControlsBehavior
    {
        private readonly IRewindOneCellNavigationControl _navigationControl;
        private readonly Index _maxPageIndex;
        
        public event Action<Index> CurrentPageIndexChanged;
        public event Action<CellChangedDirection> UpClicked;
        public event Action<CellChangedDirection> DownClicked;
        public event Action<CellChangedDirection> LeftClicked;
        public event Action<CellChangedDirection> RightClicked;

        public bool IsPaused { get; set; }

        /// <summary>
        /// The constructor subscribes to the control at once; until Dispose runs, the control's
        /// events keep this object reachable.
        /// </summary>
        public RewindOneCellNavigationBehavior(IRewindOneCellNavigationControl navigationControl, Index maxPageIndex)
        {
            _navigationControl = navigationControl;
            _maxPageIndex = maxPageIndex;
            
            _navigationControl.UpClicked += OnUpClicked;
            _navigationControl.DownClicked += OnDownClicked;
            _navigationControl.LeftClicked += OnLeftClicked;
            _navigationControl.RightClicked += OnRightClicked;
        }

        /// <summary>
        /// Each handler maps to one direction value and forwards it only when not paused.
        /// </summary>
        private void OnUpClicked()
        {
            if (!IsPaused)
            {
                UpClicked?.Invoke(CellChangedDirection.Up);
            }
        }      

        private void OnDownClicked()
        {
            if (!IsPaused)
            {
                DownClicked?.Invoke(CellChangedDirection.Down);
            }
        }      
        
        private void OnLeftClicked()
        {
            if (!IsPaused)
            {
                LeftClicked?.Invoke(CellChangedDirection.Left);
            }
        }      

        private void OnRightClicked()
        {
            if (!IsPaused)
            {
                RightClicked?.Invoke(CellChangedDirection.Right);
            }
        }

        /// <summary>
        /// Refreshes the control first and then raises CurrentPageIndexChanged; when paused neither
        /// happens, so the control can show a stale index until the next unpaused update.
        /// </summary>
        public void Update(Index index)
        {
            if (!IsPaused)
            {
                _navigationControl.UpdateControls(index);
                CurrentPageIndexChanged?.Invoke(index);
            }
        }
        
        public void Dispose()
        {
            _navigationControl.UpClicked -= OnUpClicked;
            _navigationControl.DownClicked -= OnDownClicked;
            _navigationControl.LeftClicked -= OnLeftClicked;
            _navigationControl.RightClicked -= OnRightClicked;
        }
    }
}
