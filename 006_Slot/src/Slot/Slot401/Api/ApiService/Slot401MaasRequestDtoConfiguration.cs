/*
 * Declares how the request DTOs for the spin, freeSpin and reSpin routes are filled. Each one gets
 * an automatic GUID from SetAutoGuid, and spin also gets its bet from the feature manager.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.DtoConfiguration;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot401.Api.ApiService
{
	public class Slot401MaasRequestDtoConfiguration : MaasRequestDtoConfiguration
	{
		public Slot401MaasRequestDtoConfiguration(
			MaasRequestDtoBuilderFactory builderFactory,
			GameFeatureManager featureManager) : base(builderFactory)
		{
			DtoForRoute<Slot401SpinRequestDto>("spin", b =>
			{
				// FeatureValue is read inside the lambda, so it is taken each time the builder
				// runs the callback, not once when this constructor runs.
				b.Set(
						dto => dto.SpinBet = featureManager.FeatureValue)
					.SetAutoGuid();
			});

			DtoForRoute<Slot401FreeSpinRequestDto>("freeSpin", b => b.SetAutoGuid());
			DtoForRoute<Slot401ReSpinRequestDto>("reSpin", b => b.SetAutoGuid());
		}
	}
}
