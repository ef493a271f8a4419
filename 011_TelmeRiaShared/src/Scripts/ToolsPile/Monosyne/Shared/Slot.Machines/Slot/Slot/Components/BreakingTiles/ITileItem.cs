using Monosyne;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Components.BreakingTiles
{
    /// <summary>
    /// Provides the access to the <see cref="ITileItem"/> behaviour.
    /// </summary>
    public interface ITileItem
    {
        /// <summary>
        /// Contains the information about Z coordinate position of the <see cref="ITileItem"/>.
        /// </summary>
        int Priority { get; }
        /// <summary>
        /// Checks the <see cref="ITileItem"/>'s status. If <see cref="ITileItem"/> is broke.
        /// </summary>
        bool IsBroken { get; }
        
        /// <summary>
        /// Contains reservation information about <see cref="ITileItem"/>
        /// </summary>
        int Position { get; }

        /// <summary>
        /// The information about the middle point of <see cref="ITileItem"/> in Global coordinates.
        /// </summary>
        Vector2D MiddlePoint { get; }
        
        /// <summary>
        /// Restores <see cref="ITileItem"/> to the initial state <see cref="ITileItem.IsBroken"/>.
        /// </summary>
        void Restore();
        /// <summary>
        /// Returns the specialized <see cref="AbstractIntervalAction"/> to play tile background animation.
        /// </summary>
        AbstractIntervalAction GetBackgroundAction();
        /// <summary>
        /// Returns the specialized <see cref="AbstractIntervalAction"/> to play tile break animation and set <see cref="ITileItem.IsBroken"/> to true state.
        /// </summary>
        AbstractIntervalAction GetBreakAction(int offset);

        /// <summary>
        /// Deactivates the background node <see cref="AbstractNode.Enable"/> and <see cref="AbstractNode.Visible"/>, except for the Board node.
        /// </summary>
        void Hide();
        
        /// <summary>
        /// Activates the background node <see cref="AbstractNode.Enable"/> and <see cref="AbstractNode.Visible"/>.
        /// Calls the <see cref="ITileItem.Restore"/>.
        /// </summary>
        void Show();
        
        /// <summary>
        /// Resets the Tile <see cref="AbstractNode.LocalScale"/> to the initial state.
        /// Stops all animations.
        /// </summary>
        void Reset();
    }
}
