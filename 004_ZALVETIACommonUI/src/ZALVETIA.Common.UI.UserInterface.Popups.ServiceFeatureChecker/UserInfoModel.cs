namespace ZALVETIA.Common.UI.UserInterface.Popups.ServiceFeatureChecker
{
    /// <summary>The user's level and balance as the (dev) user info popup applies them: the values it was filled
    /// with, changed by what is typed in it.</summary>
    public class UserInfoModel
    {
        public UserInfoModel(int level, long balance)
        {
            NewLevel = level;
            NewBalance = balance;
        }

        public int NewLevel { get; set; }
        public long NewBalance { get; set; }
    }
}
