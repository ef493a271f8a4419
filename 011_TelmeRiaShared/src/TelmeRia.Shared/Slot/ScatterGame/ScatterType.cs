namespace TelmeRia.Shared.Slot.ScatterGame
{
    // Describes a slot's scatter game: which icon starts it and how its popup is titled.
    public class ScatterType
    {
        public bool IsPickGame { get; }
        public int IconId { get; }
        public string Title { get; }
        public string BackButtonName { get; }

        public ScatterType(bool isPickGame, int iconId, string title = null, string backButtonName = null)
        {
            IsPickGame = isPickGame;
            IconId = iconId;
            Title = title;
            BackButtonName = backButtonName;
        }
    }
}
