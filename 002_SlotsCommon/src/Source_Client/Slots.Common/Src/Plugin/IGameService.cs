/*
 * Declares the asynchronous slot game calls, each keyed by game sub-type id. They cover starting a
 * game or reading its state, spinning, collecting, picking items, bonus actions, cancelling a
 * bonus restore and reading feature info. Generic parameters let a caller choose the response
 * subtype it expects, within SpinGameResponse or BonusLevelResponse. The overloads with
 * TSpinResult also choose the spin result subtype. Each call that takes a cheat argument defaults
 * it to NoCheat.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Plugin.Model;

namespace Slots.Common.Plugin
{
  public interface IGameService
  {
    Task<T> BonusAsync<T>(int choose, int gameSubTypeId, BonusAction action, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : BonusLevelResponse;
    Task<BonusLevelResponse> CancelBonusRestore(int gameSubTypeId);
    Task<T> SpinAsync<T>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse;
    Task<T> SpinAsync<T, TSpinResult>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse where TSpinResult : SpinResult;
    Task<StartGameResponse> StateAsync(int gameSubTypeId);
    Task<StartGameResponse> StateAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult;
    Task<StartGameResponse> StartGameAsync(int gameSubTypeId);
    Task<StartGameResponse> StartGameAsync<TSpinResult>(int gameSubTypeId) where TSpinResult : SpinResult;
    Task<List<GameFeature>> GetFeaturesInfoAsync(int gameId, int gameSubTypeId);
    Task<T> CollectAsync<T>(int linesCount, int betId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse;
    Task<T> CollectItemAsync<T>(int gameSubTypeId, int choice, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse;
    /// <summary>
    /// Same shape as CollectItemAsync, with an added page id.
    /// </summary>
    Task<T> CollectItemOnPageAsync<T>(int gameSubTypeId, int choice, int pageId, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat) where T : SpinGameResponse;
  }
}
