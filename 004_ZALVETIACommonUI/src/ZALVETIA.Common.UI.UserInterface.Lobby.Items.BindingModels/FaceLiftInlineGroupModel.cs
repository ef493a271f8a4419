namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.BindingModels
{
    /// <summary>
    /// A face-lift MCA group shown inline on a lobby page.
    /// </summary>
    public class FaceLiftInlineGroupModel : LobbyItemModel
    {
        public FaceLiftInlineGroupModel(int groupId)
        {
            GroupId = groupId;
        }

        public int GroupId { get; }
        public FaceLiftGroupModel Group { get; set; }
    }
}
