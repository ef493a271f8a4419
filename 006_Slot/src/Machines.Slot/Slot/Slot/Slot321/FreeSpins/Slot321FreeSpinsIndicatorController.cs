using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    internal partial class Slot321FreeSpinsIndicatorController : IDisposable
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Slot321MainConfig _mainConfig;

        private readonly Lazy<AbstractNode> _fsIndicatorContainer;
        private readonly Lazy<AbstractTextRendererNode> _fsIndicatorCurrent;
        private readonly Lazy<AbstractTextRendererNode> _fsIndicatorTotal;
        private readonly Lazy<SoundPlayerNode> _fsIndicatorUpdateSound;

        private void OnFreeSpinToMakeRequest(Monosyne.Events.Event obj)
        {
            UpdateIndicators();
        }

        public void UpdateIndicators()
        {
            var totalFreeSpins = _responseProvider.Current.TotalFreeSpins;
            var remainingFreeSpins = _responseProvider.Current.FreeSpins.Count;
            var current = totalFreeSpins - remainingFreeSpins + 1;
            _fsIndicatorCurrent.Value.TextRenderer.Text = current.ToString();
            _fsIndicatorTotal.Value.TextRenderer.Text = totalFreeSpins.ToString();
        }

        public void PlayRetriggerSound()
        {
            _fsIndicatorUpdateSound.Value.PlaySound();
        }
    }
}
