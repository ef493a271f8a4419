namespace Slots.Common.Lobby.Model.Bonus
{
	public class CollectBonusStatusConstants
	{
		//value of bonusinfo.bonusOperationStatus in case if successful
		public const string Successfull = "SUCCESSFUL";
	}
}
