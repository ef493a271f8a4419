/*
 * Contract for a disposable component driven from outside: lifecycle calls, per-frame update with
 * a time in milliseconds, rendering into a ContainerNode, touch and screen-size input, script and
 * function execution that report success as a bool, and event subscriptions whose handlers receive
 * one string.
 */
using Monosyne.Scene.V3;
using System;

namespace Slots.Common
{
    public interface IShareableNativeSdk : IDisposable
    {
        void NativeInitApp();

        void NativeDestroyApp();

        void NativeReloadApp();

        void NativeBackPressed();

        bool NativeExecuteScript(string script);

        bool NativeExecuteFunction(string functionName, params object[] args);

        void NativeUpdate(double timeMs);

        void NativeRender(ContainerNode node);

        void NativePause();

        void NativeResume();

        void ResolvePromise(int promiseId, string jsonResult);

        /// <summary>
        /// The once flag and the Async variant share this signature; SubscribeToCustomEvent instead
        /// takes an extra payload string.
        /// </summary>
        void SubscribeToEvent(string containerId, string topic, string @event,
            SharedSlotEventHandler sharedSlotEventHandler, bool once);

        void SubscribeToEventAsync(string containerId, string topic, string @event,
            SharedSlotEventHandler sharedSlotEventHandler, bool once);

        void SubscribeToCustomEvent(string containerId, string topic, string @event,
            SharedSlotEventHandler eventHandler, string customPayload);

        void OnScreenTouchUp(float screenLocationX, float screenLocationY);

        void OnScreenTouchDown(float screenLocationX, float screenLocationY);

        void OnScreenTouchMove(float screenLocationX, float screenLocationY);

        void OnScreenSizeUpdated(int width, int height);
    }
}
