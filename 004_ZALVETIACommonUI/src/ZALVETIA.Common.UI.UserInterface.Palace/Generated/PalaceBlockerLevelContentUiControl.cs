/*
 * Wraps a blocker level content scene object that has no named child nodes or behaviour of its
 * own. PalaceBuildingLevelUiControl adds it to a room's content holder through
 * SetBlockerLevelContent.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using Monosyne.Scene.V3;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  
  [NotUniquePerMoment(
    2)]
  [DynamicSceneResource(
    "Palace/Building/{top}BlockerLevelContent.object",
    AsyncStates.None)]
  public class PalaceBlockerLevelContentUiControl : UiControl
  {
    public PalaceBlockerLevelContentUiControl(AbstractNode rootNode) :
      base(rootNode)
    {
    }
    
    protected override void InitializeComponents()
    {
      base.InitializeComponents();
    }
  }
}
