/*
 * Service contract for Slot384: start, spin, free spin, free-spin mode selection and the pick
 * bonus, each async with its own response type.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot384.Services
{
	public interface ISlot384Service
	{
		Task<Slot384MaasStartGameResponse> StartGameAsync();
		Task<Slot384MaasSpinResponse> SpinAsync(long spinBet, string requestGuid);
		Task<Slot384MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);

		/// <summary>
		/// The API counterpart is ISlot384MaasApi.SelectFreeSpinAsync, which takes the same guid
		/// and string choice.
		/// </summary>
		Task<Slot384MaasSelectFreeSpinModeResponse> SelectFreeSpinModeAsync
		(
			string requestGuid,
			string choice
		);

		/// <summary>
		/// Takes only a pick id, while the API's PlayPickBonusAsync also requires a request guid.
		/// </summary>
		Task<Slot384PickBonusResponse> PlayBonusAsync(int pickId);
	}
}
