/*
 * Navigation controls for a swipe grid. Each of the four click events carries a
 * CellChangedDirection, IsPaused toggles the controls, and Update receives the current Index.
 */
using Monosyne.Scene.V3.Widgets;
using System;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;

namespace ZALVETIA.Common.UI.UserInterface.Widgets.SwipeGrid
{
    public enum CellChangedDirection
    {
        Up,
        Down,
        Left,
        Right
    }

    public interface IGridControlsBehavior : IDisposable
    {
        event Action<CellChangedDirection> UpClicked;
        event Action<CellChangedDirection> DownClicked;
        event Action<CellChangedDirection> LeftClicked;
        event Action<CellChangedDirection> RightClicked;
        bool IsPaused { get; set; }
        void Update(Index index);
    }
}
