/*
 * Creates tutorial pages and controls by index through an IUiControlFactory. The index is passed
 * straight to CreateAndInitialize, so the caller gets an already initialized control.
 */
using Monosyne.Core;
using Monosyne.Utils;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UI.UserInterface.SuperBonus
{
    public class SuperBonusDiceTutorialPageFactory
    {
        private readonly IUiControlFactory _controlFactory;

        public SuperBonusDiceTutorialPageFactory(IUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public T GetPage<T>(int index) where T : UiControl
        {
         return   _controlFactory.CreateAndInitialize<T>(index);
        }
    }
}
