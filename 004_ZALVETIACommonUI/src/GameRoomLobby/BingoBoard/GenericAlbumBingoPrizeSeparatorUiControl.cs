namespace ZALVETIA.Common.UI.UserInterface.GenericAlbum.BingoBoard
{
    using Monosyne.Scene.V3.Layout;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    /// <summary>
    /// Prize formula separator(plus sign) between bingo component segments
    /// </summary>
    [SceneResource("GenericAlbum/BingoBoardPopups/prizeFormulaPlus.object")]
    [NotUniquePerMoment(2)]
    public class GenericAlbumBingoPrizeSeparatorUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAlbumBingoPrizeSeparatorUiControl"/> class.
        /// </summary>
        /// <param name="node">Node.</param>
        public GenericAlbumBingoPrizeSeparatorUiControl(BoundsLayoutElementNode node) : base(node)
        {
        }

        /// <inheritdoc />
        protected override void InitializeComponents()
        {
            base.InitializeComponents();
        }
    }
}
