/*
 * Wraps a jackpot compensation icon scene loaded from a path templated on JP, and looks up its JP
 * control node.
 */
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    [NotUniquePerMoment(100)]
    [DynamicSceneResource("Jackpot/CompensationMinigame/{JP}.object")]
    public partial class JackpotCompensationIconUIControl : UiControl
    {
        public JackpotCompensationIconUIControl(AbstractNode root) : base(root)
        {
        }
    }
}
