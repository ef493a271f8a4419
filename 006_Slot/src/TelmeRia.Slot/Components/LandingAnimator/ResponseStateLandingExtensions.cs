using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Components.LandingAnimator
{
    /// <summary>
    /// Lets a state (the stop state) hand its current and previous responses to the landing animators, as
    /// <c>stop.ProcessResponse(landingAnimators)</c>: the same as <see cref="BaseLandingAnimator.ProcessResponse{TResponse}(IResponseState{TResponse}, IList{ILandingAnimator})"/>.
    /// </summary>
    public static class ResponseStateLandingExtensions
    {
        public static void ProcessResponse<TResponse>(this IResponseState<TResponse> stopState, IList<ILandingAnimator> landingAnimators)
            where TResponse : SpinResponse
        {
            BaseLandingAnimator.ProcessResponse(stopState, landingAnimators);
        }
    }
}
