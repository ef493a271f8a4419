namespace Slots.Common.Lobby.Model
{
    /// <summary>
    /// One user of the highscores list: the names that the social network extensions build the shown name from.
    /// </summary>
    public class UserHighscoreItem
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }
}
