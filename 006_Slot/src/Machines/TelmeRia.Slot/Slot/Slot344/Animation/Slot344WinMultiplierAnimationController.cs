/*
 * Builds the action that shows the spin's win multiplier on a scene node. The lambda handed to
 * LazyAction reads the current response each time it runs, so the result follows the response of
 * that moment. A response without the WIN_MULTIPLIER feature yields an empty action; otherwise the
 * node is sent an event named from the multiplier, and the action waits.
 */
using System;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot344.Animation
{
    /// <summary>
    /// Shows the multiplier that the spin's win was multiplied by (the WIN_MULTIPLIER feature of the response).
    /// </summary>
    public class Slot344WinMultiplierAnimationController
    {
        private const string WinMultiplierFeature = "WIN_MULTIPLIER";
        private const string WinMultiplierId = "win_multiplier";
        private const float WinMultiplierDuration = 1500;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Lazy<ControlNode> _winMultiplier;

        public Slot344WinMultiplierAnimationController(ISlotSceneProvider sceneProvider,
                                                       IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
            // Lazy<T> delays the scene lookup until Value is first read, so the scene need not
            // exist when the controller is built; later reads reuse the node found then.
            _winMultiplier = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(WinMultiplierId));
        }

        public AbstractIntervalAction GetWinMultiplierAction()
        {
            return new LazyAction(() =>
            {
                if (!_responseProvider.Current.IsFeatureExists(WinMultiplierFeature))
                {
                    return new EmptyIntervalAction();
                }

                var multiplier = _responseProvider.Current.GetWonMultiplierFeature().MultiplierValue;
                // The event name is "x" followed by the value, so a MultiplierValue of 3 posts
                // "x3".
                return _winMultiplier.Value.PostStateMachineEventAndWait($"x{multiplier}", WinMultiplierDuration);
            });
        }
    }
}
