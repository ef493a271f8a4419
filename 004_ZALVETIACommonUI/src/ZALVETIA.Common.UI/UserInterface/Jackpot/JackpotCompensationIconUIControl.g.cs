using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public partial class JackpotCompensationIconUIControl
    {
        protected override void InitializeComponents()
        {
            _jP = _sceneObject.FindById<ControlNode>("JP");
            base.InitializeComponents();
        }

        protected ControlNode _jP;
    }
}
