/*
 * Drives an external container through string ids. The calls create and load it, subscribe to and
 * dispatch events by topic and event name, update it with a time and draw it, and destroy it. They
 * also forward touch positions and promise results, and pause and resume it; the interface is
 * disposable. CreateContainer returns no id, so the containerId used in later calls comes from the
 * caller.
 */
using System;
using System.Threading.Tasks;
using Slots.Common;

namespace TelmeRia.Shared.SharedSlot.Sdk
{
    public interface ISharedSlotSdkCommunicator : IDisposable
    {
        Task CreateContainer();

        /// <summary>
        /// Geometry arrives as ints (client width, height, x and y, plus assets height) alongside
        /// asset, bundle and gateway strings; isDebug defaults to false.
        /// </summary>
        void LoadContainer(string containerId, int clientWidth, int clientHeight, int clientX, int clientY,
            int assetsHeight, string assetsPath, string machineBundlePath, string gatewayUrl, bool withSounds,
            bool isDebug = false);

        void SubscribeToEvent(string containerId, string topic, string @event, SharedSlotEventHandler handler,
            bool once);

        /// <summary>
        /// Returns void despite its Async suffix, so callers cannot await it.
        /// </summary>
        void SubscribeToEventAsync(string containerId, string topic, string @event, SharedSlotEventHandler handler,
            bool once);

        /// <summary>
        /// Takes a custom payload string in place of the once flag that the other subscribe methods
        /// take.
        /// </summary>
        void SubscribeToCustomEvent(string containerId, string topic, string @event, SharedSlotEventHandler handler,
            string customPayload);

        void DispatchContainerEvent(string containerId, string topic, string eventName, string payload);

        /// <summary>
        /// Time is passed as double milliseconds, with a flag for whether the container is
        /// initialized.
        /// </summary>
        void UpdateContainer(string containerId, double timeMs, bool isInitialized);

        void DrawContainer(string containerId, string rendererState);

        void DestroyContainer(string containerId);

        void OnScreenTouchUp(float screenLocationX, float screenLocationY);
        
        void OnScreenTouchDown(float screenLocationX, float screenLocationY);
        
        void OnScreenTouchMove(float screenLocationX, float screenLocationY);

        /// <summary>
        /// Answers a promise identified by an int id with a result given as a JSON string.
        /// </summary>
        void ResolvePromise(int promiseId, string jsonResult);

        void Pause();

        void Resume();
    }
}
