/*
 * Remote Slot384 calls: start, spin, free spin, free-spin selection and pick bonus. Each is async
 * and returns its own response type.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot384.Api
{
	public interface ISlot384MaasApi
	{
		Task<Slot384MaasStartGameResponse> StartGameAsync();
		Task<Slot384MaasSpinResponse> SpinAsync(string betToken, string requestGuid);
		Task<Slot384MaasFreeSpinResponse> FreeSpinAsync(string requestGuid);
		/// <summary>
		/// The service counterpart is SelectFreeSpinModeAsync, which takes the same guid and string
		/// choice.
		/// </summary>
		Task<Slot384MaasSelectFreeSpinModeResponse> SelectFreeSpinAsync(string requestGuid, string choice);
		/// <summary>
		/// Needs both a pick id and a request guid, while ISlot384Service.PlayBonusAsync takes only
		/// the pick id.
		/// </summary>
		Task<Slot384PickBonusResponse> PlayPickBonusAsync(int pickId, string requestGuid);
	}
}
