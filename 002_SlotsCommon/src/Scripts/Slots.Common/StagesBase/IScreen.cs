namespace Slots.Common.StagesBase
{
    using System;

    using Monosyne.Scene.V3;

    /// <summary>
    /// A screen of the game (the lobby; a popup is one too): the node that its stage shows in the game's component
    /// manager, and that the stage disposes when it unloads.
    /// </summary>
    public interface IScreen : IDisposable
    {
        /// <summary>The node the screen is built on: the one the component manager shows.</summary>
        AbstractNode Node { get; }
    }
}
