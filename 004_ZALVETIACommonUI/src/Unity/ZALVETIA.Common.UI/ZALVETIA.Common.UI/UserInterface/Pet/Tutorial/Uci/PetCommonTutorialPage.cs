/*
 * A pet feature tutorial page with two parts: a background asset placed in a holder, and a date
 * container that shows the feature's end date as month, day and an ordinal suffix. Its nodes are
 * found by id in InitializeComponents, which must run before any of the setters.
 */
using System.Globalization;
using Monosyne.Fsm;
using Slots.Common.Config;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Monosyne.Ext;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Tutorial
{
  [NotUniquePerMoment(10)]
  [SceneResource("PetCommon/Tutorial/pageItem.object")]
  public class PetCommonTutorialPage : UiControl
  {
    public static class States
    {
      public const string Hide = "hide";
      public const string Show = "show";
    }

    protected ControlNode _bgImageHolder;
    protected ControlNode _dateContainer;
    protected LinearLayoutGroupNode _dateContainerdateContainer;
    protected BitmapTextNode _superscriptCharacters;
    protected BitmapTextNode _date;
    
    public PetCommonTutorialPage(ContainerNode root) : base(root) {}

    public void SetFeatureEndDate(long featureEndDate)
    {
      // The end date arrives in Unix seconds and is shown in the device's local time.
      var utcTime = ConstantsAndOverrides.UnixTime.AddSeconds(featureEndDate);
      var localTime = utcTime.ToLocalTime();
      // Month names use the invariant culture, giving text such as "March 21".
      _date.TextRenderer.Text = $"{localTime.ToString("MMMM", CultureInfo.InvariantCulture)} {localTime.Day}";
      var dayString = ((long)localTime.Day).ToOrdinalString();
      // Keeps the last two characters of the day's ordinal text for the superscript node, e.g.
      // "st" from "21st".
      _superscriptCharacters.TextRenderer.Text = dayString.Substring(dayString.Length - 2);
      DateContainer_Show();
    }

    public void SetPageAsset(AbstractNode asset)
    {
      _bgImageHolder.AddChild(asset);
    }

    public void DateContainer_Hide()
    {
      _dateContainer.StateMachine.SendEvent(States.Hide);
    }

    public void DateContainer_Show()
    {
      _dateContainer.StateMachine.SendEvent(States.Show);
    }

    protected override void InitializeComponents()
    {
      _bgImageHolder = _sceneObject.FindById<ControlNode>("bgImageHolder");
      _dateContainer = _sceneObject.FindById<ControlNode>("dateContainer");
      // The layout group has the same id as its parent container, so it is looked up inside that
      // container.
      _dateContainerdateContainer = _dateContainer.FindById<LinearLayoutGroupNode>("dateContainer");
      _superscriptCharacters = _dateContainerdateContainer.FindById<BitmapTextNode>("superscriptCharacters");
      _date = _dateContainerdateContainer.FindById<BitmapTextNode>("date");
      base.InitializeComponents();
    }
  }
}
