using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot.Model;

namespace Slots.Common.API
{
    public interface IMachineServiceApi
    {
        /// <summary>
        /// Gets a spin results by request game data.
        /// </summary>
        /// <typeparam name="T">Type of response model.</typeparam>
        /// <param name="linesCount">Lines count to spin.</param>
        /// <param name="betId">Bet id from machine config</param>
        /// <param name="slotMachineId">Slot machine to spin.</param>
        /// <param name="requestGuid">Unique spin request GUID.</param>
        /// <param name="multiplier">Applicable bet multiplier.</param>
        /// <param name="cheat">Cheat type.</param>
        /// <returns>Spin result for current slot machine for current user.</returns>
        Task<T> SpinAsync<T, TSpinResult>(int linesCount,
            int betId,
            int slotMachineId,
            string requestGuid,
            MultiplierData multiplier,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse
            where TSpinResult : SpinResult;

        /// <summary>
        /// Gets a spin results by request game data.
        /// </summary>
        /// <typeparam name="T">Type of response model.</typeparam>
        /// <param name="linesCount">Lines count to spin.</param>
        /// <param name="betId">Bet id from machine config</param>
        /// <param name="slotMachineId">Slot machine to spin.</param>
        /// <param name="requestGuid">Unique spin request GUID.</param>
        /// <param name="multiplier">Applicable bet multiplier.</param>
        /// <param name="requestData">Custom request data expand.</param>
        /// <param name="cheat">Cheat type.</param>
        /// <returns>Spin result for current slot machine for current user.</returns>
        Task<T> ExtendedSpinAsync<T>(int linesCount,
            int betId,
            int slotMachineId,
            string requestGuid,
            MultiplierData multiplier,
            IExtendedSpinData requestData,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse;
        
        /// <summary>
        /// Gets a bonus result by choice and action.
        /// </summary>
        /// <typeparam name="T">Type of response model.</typeparam>
        /// <param name="choice">Item id</param>
        /// <param name="slotMachineId">Slot machine.</param>
        /// <param name="action">Bonus action type.</param>
        /// <param name="cheat">Cheat type.</param>
        /// <returns>Bonus result for current slot machine for current user.</returns>
        Task<T> BonusAsync<T>(int choice,
            int slotMachineId,
            BonusAction action,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : BonusLevelResponse;

        /// <summary>
        /// Gets current state of slot machine for current user.
        /// </summary>
        /// <param name="slotMachineId">Slot machine to spin.</param>
        /// <returns>Current machine state for current user.</returns>
        Task<StartGameResponse> StateAsync<TSpinResult>(int slotMachineId)
            where TSpinResult : SpinResult;
        
        /// <summary>
        /// Start slot machine.
        /// </summary>
        /// <param name="slotMachineId">Slot machine to spin.</param>
        /// <returns>Current machine state for current user.</returns>
        Task<StartGameResponse> StartGameAsync<TSpinResult>(int slotMachineId)
            where TSpinResult : SpinResult;

        /// <summary>
        /// Gets machine features that are based on game type and game subtype .
        /// </summary>
        /// <param name="gameTypeId">Game type Id</param>
        /// <param name="gameSubTypeId">Game sub type Id</param>
        /// <returns>Machine features that are based on game type and game subtype .</returns>
        Task<List<GameFeature>> GetFeaturesInfoAsync(int gameTypeId, int gameSubTypeId);
        
        /// <summary>
        /// Collects coins from collect items game.
        /// </summary>
        /// <typeparam name="T">Response</typeparam>
        /// <param name="linesCount">Lines count.</param>
        /// <param name="betId">Bet Id.</param>
        /// <param name="slotMachineId">Slot machine id.</param>
        /// <param name="multiplier">Multiplier.</param>
        /// <param name="cheat">Cheat type.</param>
        /// <returns>Machine collect items response.</returns>
        Task<T> CollectAsync<T>(int linesCount,
            int betId,
            int slotMachineId,
            MultiplierData multiplier,
            ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
                where T : SpinGameResponse;
        
        /// <summary>
        /// Sends player picked item id to the server
        /// </summary>
        Task<T> CollectItemAsync<T>(int slotMachineId, int choice, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse;

        Task<T> CollectItemOnPageAsync<T>(int slotMachineId, int choice, int pageId, ApiRequest.Cheat cheat = ApiRequest.Cheat.NoCheat)
            where T : SpinGameResponse;
    }
}
