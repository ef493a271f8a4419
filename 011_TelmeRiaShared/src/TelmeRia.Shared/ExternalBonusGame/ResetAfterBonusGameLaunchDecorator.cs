using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.ExternalBonusGame
{
    /// <summary>
    /// Once the decorated launch controller has played the bonus, the current response no longer holds it: its
    /// EXTERNAL_BONUS_GAME features are dropped, so that nothing plays it again (a guess at the state reset).
    /// </summary>
    public class ResetAfterBonusGameLaunchDecorator<TResponse> : IExternalBonusGameMachineLaunchController
        where TResponse : SpinResponse
    {
        private readonly IExternalBonusGameMachineLaunchController _decoree;
        private readonly IResponseProvider<TResponse> _responseProvider;

        public ResetAfterBonusGameLaunchDecorator(IExternalBonusGameMachineLaunchController decoree,
            IResponseProvider<TResponse> responseProvider)
        {
            _decoree = decoree;
            _responseProvider = responseProvider;
        }

        public async Task ProcessBonusAsync(CancellationToken token)
        {
            await _decoree.ProcessBonusAsync(token);
            _responseProvider.Current?.Features?.RemoveAll(feature => feature.TriggerType == "EXTERNAL_BONUS_GAME");
        }
    }
}
