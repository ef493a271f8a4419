/*
 * Prepares each double respin before it spins. It shows one less than the response's respin count,
 * then runs the left and right start steps of the conditional controller at the same time.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Counter;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    public class Slot356DoubleReSpinsPreProcessor : IReSpinsPreProcessor
    {
        private readonly Slot356DoubleCounterUiController _counterUiController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot356DoubleReSpinsStartConditionalController _startConditionalController;
        public string ReSpinsType { get; }


        public Slot356DoubleReSpinsPreProcessor(string reSpinsType,
            Slot356DoubleCounterUiController counterUiController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot356DoubleReSpinsStartConditionalController startConditionalController)
        {
            _counterUiController = counterUiController;
            _responseProvider = responseProvider;
            _startConditionalController = startConditionalController;
            ReSpinsType = reSpinsType;
        }

        public Task ProcessAsync(CancellationToken token)
        {
            // Shows ReSpinCount minus one, so a response with 3 shows "2". The count is written
            // before the cancellation check, so it changes even if the token is already cancelled.
            _counterUiController.Update((_responseProvider.Current.ReSpinCount - 1).ToString());
            token.ThrowIfCancellationRequested();
            // The left and right steps start together. The returned task ends when both finish,
            // and it is wrapped with the same token.
            return Task.WhenAll(
                    _startConditionalController.ExecuteLeftAsync(token),
                    _startConditionalController.ExecuteRightAsync(token))
                .WithCancellation(token);
        }
    }
}
