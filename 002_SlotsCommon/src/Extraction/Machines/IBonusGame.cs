/*
 * Lifecycle contract for a bonus game. It exposes its scene and loading scene, raises events for
 * close requests and for changes in points, experience and experience multiplier, and supports
 * back navigation through INavigationBackSupport. Members come in pairs: Initialize and
 * Deinitialize, CreateLoadingScreen and DestroyLoadingScreen, CreateAsync and Destroy, Load and
 * Unload, and Start and Stop, with Pause toggled by a flag.
 */
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Navigation;
using System.Threading.Tasks;
using System.Threading;
using System;
using Monosyne.Scene.V3;
using Monosyne;

namespace Slots.Common.Machines
{
    public interface IBonusGame : INavigationBackSupport {
        event EventHandler<CloseRequestEventArgs> CloseRequest;
        event EventHandler<CountChangedEventArgs> PointsChanged;
        event EventHandler<CountChangedEventArgs> ExperienceChanged;
        event EventHandler<CountChangedEventArgs> ExperienceMultiplierChanged;

        ContainerNode Scene { get; }
        AbstractNode LoadingScene { get; }
        int SubGameId { get; }

        void Initialize();
        void Deinitialize();
        void CreateLoadingScreen();
        void DestroyLoadingScreen();
        /// <summary>
        /// CreateAsync receives the left side panels node and its size, a cancellation token, and
        /// the request, social and event services the game works with.
        /// </summary>
        Task CreateAsync(ContainerNode leftSideInteractivePanelsNode, Size leftSideInteractivePanelsSize,
            CancellationToken cancellationToken, ISlotRequestFacade requestFacade, ISocialService socialService,
            IEventAggregator eventAggregator);

        void Destroy();
        void Load(CancellationToken cancellationToken);
        void Unload();
        void SetLoadingProgress(float value);
        void Start();
        void Stop();
        void Pause(bool pause);
        void ActivateCheat();
    }
}
