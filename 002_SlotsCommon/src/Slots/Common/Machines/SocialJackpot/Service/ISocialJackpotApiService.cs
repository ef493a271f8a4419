/*
 * Declares an async fetch of the social jackpot model.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.SocialJackpot.Model;

namespace Slots.Common.Machines.SocialJackpot.Service
{
	public interface ISocialJackpotApiService
	{
		Task<SocialJackpotModel> GetJackpotsAsync();
	}
}
