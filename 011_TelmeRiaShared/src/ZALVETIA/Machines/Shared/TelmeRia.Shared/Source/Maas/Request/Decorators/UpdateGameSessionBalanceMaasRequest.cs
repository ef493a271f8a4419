/*
 * Decorator that runs the inner request and then copies the coin balance from its result into the
 * game session's server balance. Route and Result pass straight through to the inner request.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Model;
using Slots.Common;

namespace TelmeRia.Shared.Maas.Request.Decorators
{
    public class UpdateGameSessionBalanceMaasRequest<TResult> : IMaasRequest<TResult>
    {
        private readonly IMaasRequest<TResult> _request;
        private readonly IGameSession _gameSession;

        public string Route => _request.Route;
        public Task<TResult> Result => _request.Result;
        
        public UpdateGameSessionBalanceMaasRequest(IMaasRequest<TResult> request, IGameSession gameSession)
        {
            _request = request;
            _gameSession = gameSession;
        }

        public async Task ExecuteAsync(object dto, CancellationToken token)
        {
            await _request.ExecuteAsync(dto, token);
            
            // Result is awaited only after ExecuteAsync has finished. Any result that does not
            // implement IUserBalanceResponse, null included, throws InvalidOperationException
            // after the inner request has already run.
            if (await _request.Result is IUserBalanceResponse userBalance)
            {
                _gameSession.ServerBalance.Update(userBalance.BalanceInCoins);
            }
            else
            {
                throw new InvalidOperationException(
                    "automatic server balance update is not supported by response type " + typeof(TResult).Name);
            }
        }
    }
}
