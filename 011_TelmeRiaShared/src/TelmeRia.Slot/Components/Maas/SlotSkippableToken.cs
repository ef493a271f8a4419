/*
 * Gives a cancellation token that fires when the player presses skip on the footer or when the
 * current stage is cancelled. The constructor links the token to the stage's cancellation token,
 * hooks the footer's skip press and puts the footer into skip mode. Pressing skip disables skip,
 * switches the footer to busy-spin and cancels. Dispose releases the source and detaches from the
 * footer. The provider builds a new token on each call and keeps only the latest one for its own
 * Dispose.
 */
using System;
using System.Threading;
using TelmeRia.Slot.Footer;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.Components.SkippableToken
{
    public class SlotSkippableToken : IDisposable
    {
        public CancellationToken Token => _cancellationToken.Token;

        private readonly ISpinStopFooter _footer;
        private CancellationTokenSource _cancellationToken = new CancellationTokenSource();

        public SlotSkippableToken(ISpinStopFooter footer, IStageHolder stageHolder)
        {
            _footer = footer;
            // The field's first source is passed in as one linked token and the field is then
            // replaced by the linked source, so Token also cancels when the stage token does.
            _cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(
                _cancellationToken.Token,
                stageHolder.CurrentStage.StageCancellationToken);

            _footer.OnSkipPressed += OnSkip;
            // The footer enters skip mode only after the handler is attached, so a press cannot
            // come before OnSkip is hooked.
            _footer.ToSkip();
        }

        private void OnSkip()
        {
            _footer.DisableSkip();
            _footer.ToBusySpin();
            // The footer is updated before Cancel, so code that continues on cancellation sees the
            // footer already in busy-spin.
            _cancellationToken.Cancel();
        }

        public void Dispose()
        {
            _cancellationToken?.Dispose();

            if (_footer != null)
            {
                _footer.DisableSkip();
                _footer.OnSkipPressed -= OnSkip;
            }
        }
    }


    public class SlotSkippableTokenProvider : IDisposable
    {
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stageHolder;

        private SlotSkippableToken _slotSkippableToken;

        public SlotSkippableTokenProvider(ISpinStopFooter footer,
            IStageHolder stageHolder)
        {
            _footer = footer;
            _stageHolder = stageHolder;
        }

        public SlotSkippableToken GetSkippableToken()
        {
            // Each call overwrites the field, so the provider's Dispose reaches only the most
            // recently created token.
            _slotSkippableToken = new SlotSkippableToken(_footer, _stageHolder);
            return _slotSkippableToken;
        }

        public void Dispose()
        {
            _slotSkippableToken?.Dispose();
        }
    }
}
