namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;

    /// <summary>
    /// First tutorial page item with reward
    /// </summary>
    [SceneResource("GenericAlbum/BingoTutorial/rewardPageItem.object")]
    public class GenericAlbumBingoBoardTutorialRewardPageItem : GenericAlbumBingoBoardTutorialPageItem
    {
        /// <inheritdoc />
        public override ContainerNode PageBackground => _bingoTutorialPage0;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoBoardTutorialRewardPageItem"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public GenericAlbumBingoBoardTutorialRewardPageItem(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Set initial reward amount. Format with comma separator
        /// </summary>
        /// <param name="reward">Amount of credits</param>
        public void SetReward(long reward)
        {
            _txt.TextRenderer.Text = reward.ToCommaSeparatedString();
        }
        #pragma warning disable
        protected ControlNode _bingoTutorialPage0;
        protected ControlNode _amount;
        protected BitmapTextNode _txt;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _bingoTutorialPage0 = _sceneObject.FindById<ControlNode>("bingoTutorialPage0");
            _amount = _sceneObject.FindById<ControlNode>("amount");
            _txt = _amount.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
