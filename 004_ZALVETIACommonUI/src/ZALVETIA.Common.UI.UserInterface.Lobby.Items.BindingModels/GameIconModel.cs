namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// A regular lobby item: two slot machines, one above the other.
    /// </summary>
    public class GameIconModel : LobbyItemModel
    {
        public GameIconModel(SlotModel slot1, SlotModel slot2)
        {
            Slot1 = slot1;
            Slot2 = slot2;
        }

        public SlotModel Slot1 { get; }
        public SlotModel Slot2 { get; }
    }
}
