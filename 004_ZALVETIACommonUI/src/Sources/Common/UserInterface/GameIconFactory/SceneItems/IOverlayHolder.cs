/*
 * Defines how an icon holder attaches, removes and resets its overlay nodes, keyed by overlay type
 * or, for locks, by a level string.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UserInterface.GameIconFactory.SceneItems
{
    /// <summary>
    /// Intarface for holders for LobbyButtonUiControl
    /// </summary>
    public interface IOverlayHolder
    {
        void MakeGolden();
        void AddLockOverlay(string level, AbstractNode overlay);
        void AddOverlay(IconOverlay type, AbstractNode overlay);
        
        void RemoveOverlay(IconOverlay type);
        
        void ResetHolders();
    }
}
