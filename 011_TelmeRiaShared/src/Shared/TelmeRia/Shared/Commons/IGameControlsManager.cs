/*
 * Contract for routing game-button and mouse-wheel input to listeners, registered per GameButton
 * either as Action<bool> callbacks or as WidgetNode listeners. Each Add has a matching Remove
 * taking the same arguments.
 */
using System;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia
{
    /// <summary>
    /// Common interface for game controls manager
    /// </summary>
    public interface IGameControlsManager
    {
        #region Public  Methods

        void Initialize();

        void SetTouchPanel(ITouchPanel touchPanel);

        void AddGameButtonListener(Action<bool> listener, GameButton buttonId);
        
        void RemoveGameButtonListener(Action<bool> listener, GameButton buttonId);
        
        void AddGameButtonListener(WidgetNode listener, GameButton buttonId);
        
        void RemoveGameButtonListener(WidgetNode listener, GameButton buttonId);
        
        /// <summary>
        /// This overload takes no GameButton, unlike the one above. RemoveAllListeners below
        /// likewise comes in a per-button form and a whole-manager form.
        /// </summary>
        void RemoveGameButtonListener(WidgetNode listener);
        
        void RemoveAllListeners(GameButton buttonId);
        
        void RemoveAllListeners();

        void AddMouseWheelListener(Action<int> listener);

        void RemoveMouseWheelListener(Action<int> listener);
        
        #endregion
    }
}
