namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Bingo board tutorial page item, showing image of tutorial page
    /// </summary>
    [SceneResource("GenericAlbum/BingoTutorial/pageItem.object")]
    [NotUniquePerMoment(5)]
    public class GenericAlbumBingoBoardTutorialPageItem : UiControl, IGenericAlbumBingoBoardTutorialPage
    {
        /// <inheritdoc />
        public virtual ContainerNode PageBackground => _bingoTutorialPage1;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoBoardTutorialPageItem"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public GenericAlbumBingoBoardTutorialPageItem(ContainerNode node)
            : base(node)
        {
        }
        #pragma warning disable
        protected ControlNode _bingoTutorialPage1;

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            _bingoTutorialPage1 = _sceneObject.FindById<ControlNode>("bingoTutorialPage1");
            base.InitializeComponents();
        }
    }
}
