/*
 * Calls the accumulative bonus service: one GET lists bonuses for the requested types and one POST
 * claims a single bonus type. Both requests go through the session-checked conveyor with
 * form-encoded bodies that are built only when the conveyor runs the lambda.
 */
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.AccumulativeBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
	/// <summary>
	/// The conveyor passed in must also implement IRequestConveyorWithAnalytics, or every call
	/// throws InvalidCastException at the cast.
	/// </summary>
	public class AccumulativeBonusApi : ApiBaseWithSessionCheck, IAccumulativeBonusApi
	{
		private readonly RpcAddress _bonusesAddress;
		private readonly RpcAddress _claimBonusAddress;

		public AccumulativeBonusApi(IRequestConveyorWithSessionCheck requestConveyor) 
			: base(requestConveyor, new EmptyServerCommunicator(ServerType.AccumulativeBonus))
		{
			_bonusesAddress = CreateAddressGet("bonuses");
			_claimBonusAddress = CreateAddressPost("claim");
		}

		public Task<BonusesResponse> GetBonusesAsync(params AccumulativeBonusType[] bonusTypes)
		{
			// Enum values become numbers joined by commas, so types with values 1 and 3 send
			// "1,3". An empty array sends an empty string.
			var bonusTypeIds = bonusTypes.Select(b => (long)b).ToArray();
			
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<BonusesResponse>(_bonusesAddress,
				() => new BonusesRequest
				{
					bonusTypeIds = string.Join(",", bonusTypeIds),
				}, contentType: "application/x-www-form-urlencoded");
		}

		public Task<ClaimBonusResponse> ClaimBonusAsync(AccumulativeBonusType bonusType)
		{
			// The claim body carries the type as an int, while the list request above uses long
			// values.
			return ((IRequestConveyorWithAnalytics)RequestConveyor).MakeRequestAsync<ClaimBonusResponse>(_claimBonusAddress, 
				() => new ClaimBonusRequest()
				{
					bonusTypeId = (int)bonusType,
				}, contentType: "application/x-www-form-urlencoded");
		}
	}
}
