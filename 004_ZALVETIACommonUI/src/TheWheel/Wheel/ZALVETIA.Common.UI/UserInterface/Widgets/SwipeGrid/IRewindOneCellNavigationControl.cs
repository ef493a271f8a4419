/*
 * Grid navigation variant whose four click events carry no direction argument, with UpdateControls
 * taking the current Index.
 */
using System;
using Monosyne.MVC;
using Index = Monosyne.MVC.Index;

namespace ZALVETIA.Common.UI.UserInterface.Widgets.SwipeGrid
{
    public interface IRewindOneCellNavigationControl
    {
        event Action UpClicked;
        event Action DownClicked;
        event Action LeftClicked;
        event Action RightClicked;
        void UpdateControls(Index index);
    }
}
