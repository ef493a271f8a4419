namespace ZALVETIA.Common.Model.UserCenter.UserProfile
{
    /// <summary>
    /// One statistic of a user's profile: its name (the view state that shows it), its value and the days it covers.
    /// </summary>
    public class UserProfileStatistics
    {
        public string State { get; }

        public float Value { get; }

        public string Days { get; }

        public UserProfileStatistics(string state, float value, string days)
        {
            State = state;
            Value = value;
            Days = days;
        }
    }
}
