/*
 * Shows download progress as a bar plus an "offset/size" text scaled to one shared binary unit,
 * with the unit name in a second text node. InitializeComponents binds the three scene nodes,
 * OnInitialize clears both texts, and each SetProgress call refreshes the bar and both texts
 * together.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Screen;
    using Slots.Common.Scene.Resources;

    [SceneResource("LobbyCustomization/SlotIcon/Downloading.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotDownloadProgressOverlayUiControl : UiControl
    {
        const int KbSize = 1024;

        private static readonly string[] SizeUnits = { "B", "KB", "MB", "GB", "TB" };
        protected ProgressBarNode _progressBar;
        protected BitmapTextNode _underText;
        protected BitmapTextNode _textProgress;


        public SlotDownloadProgressOverlayUiControl(ContainerNode rootNode) : base(rootNode)
        {

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _textProgress.TextRenderer.Text = string.Empty;
            _underText.TextRenderer.Text = string.Empty;
        }

        /// <summary>
        /// The bar gets the raw byte counts, while the text is scaled down by the same factor for
        /// both numbers, so offset is always shown in the unit chosen for size.
        /// </summary>
        public void SetProgress(int offset, int size)
        {
            _progressBar.Numeric.Max = size;
            _progressBar.Numeric.Value = offset;

            int i = 0;
            double sizeValue = size;
            double offsetValue = offset;
            // Divides by 1024 until size drops below 1024 or the last unit, TB, is reached; for
            // example size 5242880 and offset 1048576 go through two divisions to 5 and 1, giving
            // "1/5" and "MB".
            while (sizeValue >= KbSize && i < SizeUnits.Length - 1)
            {
                ++i;
                sizeValue /= KbSize;
                offsetValue /= KbSize;
            }
            // The "0.##" format prints at most two decimals and drops trailing zeros, so 1.5
            // prints as "1.5" and 2.0 as "2".
            _textProgress.TextRenderer.Text = $"{offsetValue:0.##}/{sizeValue:0.##}";
            _underText.TextRenderer.Text = SizeUnits[i];
        }

        protected override void InitializeComponents()
        {
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _underText = _sceneObject.FindById<BitmapTextNode>("underText");
            _textProgress = _sceneObject.FindById<BitmapTextNode>("textProgress");
            base.InitializeComponents();
        }
    }
}
