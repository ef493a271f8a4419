/*
 * Describes a game plugin that the host drives through a lifecycle: creating and destroying a
 * loading screen, asynchronous creation with host services and a cancellation token passed in,
 * then loading, starting, pausing, stopping, unloading and destruction. The plugin reports back
 * through events for close requests and for changes in points, experience and experience
 * multiplier. It exposes its scene, its loading scene, and its game and sub-game ids.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Navigation;
using Slots.Common.Plugin;

namespace Slots.Common.Machines
{
  public interface IPlugin : INavigationBackSupport
  {
    event EventHandler<CloseRequestEventArgs> CloseRequest;
    event EventHandler<CountChangedEventArgs> PointsChanged;
    event EventHandler<CountChangedEventArgs> ExperienceChanged;
    event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged;

    GameComponent Scene { get; }
    GameComponent LoadingScene { get; }
    int GameId { get; }
    int SubGameId { get; }

    void CreateLoadingScreen();
    void DestroyLoadingScreen();
    Task CreateAsync(ContainerNode leftSideInteractivePanelsNode, Size leftSideInteractivePanelsSize, PluginFeatures pluginFeatures, CancellationToken cancellationToken, IRequestFacade requestFacade, ISocialService socialService, IEventAggregator eventAggregator);
    void Destroy();
    void Load(CancellationToken cancellationToken);
    void Unload();
    void Start();
    void Stop();
    void Pause(bool pause);
    void ActivateCheat();
  }
}
