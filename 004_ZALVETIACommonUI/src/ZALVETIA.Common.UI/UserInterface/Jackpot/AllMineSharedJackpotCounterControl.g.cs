using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public partial class AllMineSharedJackpotCounterControl
    {
        protected override void InitializeComponents()
        {
            _megaJackpotValue = _sceneObject.FindById<BitmapTextNode>("megaJackpotValue");
            base.InitializeComponents();
        }

        protected BitmapTextNode _megaJackpotValue;
    }
}
