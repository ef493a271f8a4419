/*
 * Exposes a fixed wrapper id string; every read returns the same literal.
 */
namespace ZALVETIA.Common.UI.UserInterface.BenefitIconsUnified
{
	public class RewardIconBuilderConstants 
	{
		public static string WrapperId => "IconsWrapper";
	}
}
