/*
 * Shows two shared-room jackpot amounts as comma-separated text. The minor pool value goes into
 * the MajorJackpotText node and the major pool value into GrandJackpotText. Grand, super and
 * ultimate values are ignored.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    [NotUniquePerMoment(2)]
    [SceneResource("SharedRoomJackpot/Xmas3/jackpot.object")]
    public class Xmas3SharedJackpotCounterControl : UiControl, IJackpotLobbyCounterControl
    {
        protected BitmapTextNode _majorJackpotText;
        protected BitmapTextNode _grandJackpotText;

        public AbstractNode SceneNode => this;

        public Xmas3SharedJackpotCounterControl(ContainerNode rootNode) : base(rootNode)
        {
        }

        public void SetMinorPrizePool(double value)
        {
            // Each call overwrites the text with the newest value; there is no counting animation.
            _majorJackpotText.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public void SetMajorPrizePool(double value)
        {
            _grandJackpotText.TextRenderer.Text = value.ToCommaSeparatedString();
        }

        public void SetGrandPrizePool(double value)
        {
        }

        public void SetSuperPrizePool(double value)
        {
        }

        public void SetUltimatePrizePool(double value)
        {
        }

        protected override void InitializeComponents()
        {
            // Both text nodes are searched from the scene root.
            _majorJackpotText = _sceneObject.FindById<BitmapTextNode>("MajorJackpotText");
            _grandJackpotText = _sceneObject.FindById<BitmapTextNode>("GrandJackpotText");
            base.InitializeComponents();
        }
    }
}
