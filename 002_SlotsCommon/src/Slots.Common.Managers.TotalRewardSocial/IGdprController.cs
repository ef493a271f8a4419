/*
 * Declares a controller with one parameterless Initialize call and no other members.
 */
namespace Slots.Common.Managers.TotalRewardSocial
{
	public interface IGdprController
	{
		void Initialize();
	}
}
