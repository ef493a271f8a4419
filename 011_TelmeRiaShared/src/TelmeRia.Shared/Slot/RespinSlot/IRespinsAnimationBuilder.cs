/*
 * Builds interval actions for respin transitions from the current SpinResponse: recovery, moving
 * to a request, stopping into the first respin, stopping between respins, and stopping into the
 * end of respins. Each method returns an action for the caller to run.
 */
namespace TelmeRia.Slot.RespinsSlot;

using TelmeRia.Core.ReelNetAPI;

using Monosyne.Actions.Interval;


internal interface IRespinsAnimationBuilder
{
    AbstractIntervalAction RespinsRecoveryAnimation(SpinResponse current);

    AbstractIntervalAction RespinsToMakeRequestAnimation(SpinResponse current);

    AbstractIntervalAction MakeRequestToStopBeginRespinsAnimation(SpinResponse current);

    AbstractIntervalAction StopToBeginRespinsAnimation(SpinResponse current);

    AbstractIntervalAction MakeRequestToStopRespinsAnimation(SpinResponse current);

    AbstractIntervalAction StopToRespinsAnimation(SpinResponse current);

    AbstractIntervalAction StopToEndRespinsAnimation(SpinResponse current);
}
