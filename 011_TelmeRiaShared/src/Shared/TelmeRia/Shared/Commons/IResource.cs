using System;
using Monosyne.Components;

namespace TelmeRia.Minigame.MiniGamePluginV3
{

    /// <summary>
    /// Represent resource
    /// </summary>
    public interface IResource : IDisposable
    {
        #region Properties
        bool IsUsed { get; }
        #endregion

        #region Public Methods 

        GameComponent Build(Monosyne.Game game, string key);

        /// <summary>
        /// Remove yor root game component
        /// </summary>
        /// <param name="sceneObject"></param>
        bool Remove(GameComponent sceneObject);

        #endregion
    }
}
