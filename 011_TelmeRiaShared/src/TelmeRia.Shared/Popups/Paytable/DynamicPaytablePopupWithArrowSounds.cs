using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Scene.V3;
using Monosyne.Ext;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// The paytable popup that plays its arrow sound (the popup scene's "arrow_sound") when the page is turned.
    /// </summary>
    public class DynamicPaytablePopupWithArrowSounds : DynamicPaytablePopup
    {
        private const string ArrowSoundNodeId = "arrow_sound";

        private SoundPlayerNode _arrowSoundNode;

        public DynamicPaytablePopupWithArrowSounds(ContainerNode node) : base(node)
        {
        }

        public override void PostInitialize(StartGameResponse startGame, SpinResponse spinResponse)
        {
            _arrowSoundNode = _sceneObject.FindById<SoundPlayerNode>(ArrowSoundNodeId);
        }

        protected override void UpdatePage(ControlNode page, int pageNumber)
        {
            base.UpdatePage(page, pageNumber);

            _arrowSoundNode?.PlaySound();
        }
    }
}
