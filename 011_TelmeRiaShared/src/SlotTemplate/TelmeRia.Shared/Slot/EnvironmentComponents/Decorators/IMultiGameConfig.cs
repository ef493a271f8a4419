/*
 * Exposes IGameConfig instances as a read-only list.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    using TelmeRia.Core.BaseGame.Config;
    using System.Collections.Generic;

    public interface IMultiGameConfig
    {
        IReadOnlyList<IGameConfig> GameConfigs { get; }
    }
}
