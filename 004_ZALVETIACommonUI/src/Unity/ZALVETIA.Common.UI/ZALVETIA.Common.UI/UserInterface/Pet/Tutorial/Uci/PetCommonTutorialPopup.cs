/*
 * Pet tutorial popup whose pages are child states of the pages node's state machine. The base
 * class navigates them through PagesCount, PagesHolder, PagesStateMachine and the page{0} name
 * pattern, and calls the enable and disable overrides, which switch the next and previous buttons
 * between their up and dis states. CreateTutorialPages only stores the end date and assets on the
 * page factory, so they affect only pages the factory creates afterwards.
 */
using ZALVETIA.Common.UI.UserInterface.Pet.Tutorial;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon.Tutorial
{
  [DynamicSceneResource("PetCommon/Tutorial/scene{8}.object")]
  public class PetCommonTutorialPopup : TutorialPopupBase<PetCommonTutorialPage, PetCommonTutorialPageFactory, Unit>, IPetTutorialPopup
  {
    /// <summary>
    /// Event names sent to the scene state machines; the Pages_PageN helpers cover page indices 0
    /// to 7 only.
    /// </summary>
    public static class States
    {
      public const string Up = "up";
      public const string Page0 = "page0";
      public const string Page1 = "page1";
      public const string Page2 = "page2";
      public const string Page3 = "page3";
      public const string Page4 = "page4";
      public const string Page5 = "page5";
      public const string Page6 = "page6";
      public const string Page7 = "page7";
      public const string Dis = "dis";
    }

    protected ProjectionBoundsNode _tutorialRoot;
    protected ControlNode _pagesPlaceholder;
    protected WidgetNode _touchPage;
    protected ButtonNode _closeBtn;
    protected ControlNode _pages;
    protected ButtonNode _nextBtn;
    protected ButtonNode _prevBtn;
    
    public PetCommonTutorialPopup(ContainerNode node, Game game, PetCommonTutorialPageFactory pageFactory) : base(game, node, pageFactory)
    {
    }

    protected override void EnableNextButton()
    {
      NextBtn_Up();
    }

    protected override void DisableNextButton()
    {
      NextBtn_Dis();
    }

    protected override void EnablePreviousButton()
    {
      PrevBtn_Up();
    }

    protected override void DisablePreviousButton()
    {
      PrevBtn_Dis();
    }

    /// <summary>
    /// The count comes from the number of child states under the pages state machine, so a scene
    /// with five page states reports five pages.
    /// </summary>
    protected override int PagesCount => _pages.StateMachine.Children.Count;

    protected override ContainerNode PagesHolder => _pagesPlaceholder;

    protected override Monosyne.Fsm.BaseState PagesStateMachine => _pages.StateMachine;

    /// <summary>
    /// Formatted with a page index, so index 3 becomes page3, the same name as States.Page3.
    /// </summary>
    protected override string PagesStateNamePattern => "page{0}";

    public void CreateTutorialPages(long endFeatureDateTs, System.Collections.Generic.IList<AbstractNode> pages = null)
    {
      // Nothing is applied to pages here: the factory later gives the date to page 0 and each
      // asset by index. The default null list leaves every page without an assigned asset.
      PageFactory.EndFeatureDateTs = endFeatureDateTs;
      PageFactory.SetPagesAssets(pages);
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      // Button clicks go to the base class's page navigation handlers.
      _prevBtn.Clicked += ClickPreviousButton;
      _nextBtn.Clicked += ClickNextButton;
    }

    public void CloseBtn_Up()
    {
      _closeBtn.StateMachine.SendEvent(States.Up);
    }

    public void Pages_Page0()
    {
      _pages.StateMachine.SendEvent(States.Page0);
    }

    public void Pages_Page1()
    {
      _pages.StateMachine.SendEvent(States.Page1);
    }

    public void Pages_Page2()
    {
      _pages.StateMachine.SendEvent(States.Page2);
    }

    public void Pages_Page3()
    {
      _pages.StateMachine.SendEvent(States.Page3);
    }

    public void Pages_Page4()
    {
      _pages.StateMachine.SendEvent(States.Page4);
    }

    public void Pages_Page5()
    {
      _pages.StateMachine.SendEvent(States.Page5);
    }

    public void Pages_Page6()
    {
      _pages.StateMachine.SendEvent(States.Page6);
    }

    public void Pages_Page7()
    {
      _pages.StateMachine.SendEvent(States.Page7);
    }

    public void NextBtn_Up()
    {
      _nextBtn.StateMachine.SendEvent(States.Up);
    }

    public void NextBtn_Dis()
    {
      _nextBtn.StateMachine.SendEvent(States.Dis);
    }

    public void PrevBtn_Up()
    {
      _prevBtn.StateMachine.SendEvent(States.Up);
    }

    public void PrevBtn_Dis()
    {
      _prevBtn.StateMachine.SendEvent(States.Dis);
    }

    protected override void InitializeComponents()
    {
      // Every other node is looked up under tutorialRoot, so all of them must be its descendants;
      // base.InitializeComponents runs only after these fields are set.
      _tutorialRoot = _sceneObject.FindById<ProjectionBoundsNode>("tutorialRoot");
      _pagesPlaceholder = _tutorialRoot.FindById<ControlNode>("pagesPlaceholder");
      _touchPage = _tutorialRoot.FindById<WidgetNode>("touchPage");
      _closeBtn = _tutorialRoot.FindById<ButtonNode>("CloseBtn");
      _pages = _tutorialRoot.FindById<ControlNode>("pages");
      _nextBtn = _tutorialRoot.FindById<ButtonNode>("nextBtn");
      _prevBtn = _tutorialRoot.FindById<ButtonNode>("prevBtn");
      base.InitializeComponents();
    }
  }
}
