/*
 * XBlast game screen contract: ButtonClicked passes an int, alongside the Buttons list, a
 * background node and read-only names for the default, win, grand win and lose states.
 */
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen
{
    public interface IXBlastGameScreen
    {
        event Action<int> ButtonClicked;
        IList<XBlastGameButton> Buttons { get; }
        ControlNode Background { get; }
        string DefaultState { get; }
        string WinState { get; }
        string GrandWinState { get; }
        string LoseState { get; }
    }
}
