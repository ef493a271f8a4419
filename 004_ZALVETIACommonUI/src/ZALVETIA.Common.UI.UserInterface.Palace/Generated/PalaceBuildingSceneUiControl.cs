/*
 * Building screen layout element that exposes the scroll area, the sections container, and the top
 * and bottom loading icon holders, plus the size of a template section. OnInitialize removes the
 * content node from its parent, so SectionsContainer returns a node that callers then place
 * themselves. The cloud methods map to show and hide events on the loadingTop and loadingBottom
 * state machines.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using Monosyne;
  using Monosyne.Components;
  using Monosyne.Ext;
  using Monosyne.Fsm;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Layout;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using Slots.Common.Utils;
  
  [SceneResource(
    "Palace/Building/buildingScreen.object",
    AsyncStates.None)]
  public class PalaceBuildingSceneUiControl :
    LayoutElementUiControl,
    IPalaceBuildingSceneUiControl
  {
    public ContainerNode SectionsContainer
    {
      get { return _content; }
    }
    
    public ContainerNode ScrollArea
    {
      get { return _scrollArea; }
    }
    
    public ContainerNode TopLoadingIconHolder
    {
      get { return _loadingToploadingHolder; }
    }
    
    public ContainerNode BottomLoadingIconHolder
    {
      get { return _loadingBottomloadingHolder; }
    }
    
    public PalaceBuildingSceneUiControl(BoundsLayoutElementNode rootNode) :
      base(rootNode)
    {
    }
    
    public static class States
    {
      public const string Default = "default";
      public const string Show = "show";
      public const string Hide = "hide";
    }
    
    protected override void OnInitialize()
    {
      base.OnInitialize();
      // default(ComponentRemoveMode) is the enum's zero value, not a named mode, unlike the
      // ExceptSelf used for the level's room holder.
      _content.Parent.RemoveChild(
        child: _content,
        mode: default(ComponentRemoveMode));
    }
    
    public Size GetTemplateSectionSize()
    {
      // Reads the size of levelTemplateSize's bounding rectangle on each call, so it reflects that
      // template node rather than any section actually placed.
      return _levelTemplateSize.BoundingRect.Size();
    }
    
    public void ShowTopClouds()
    {
      LoadingTop_Show();
    }
    
    public void ShowBottomClouds()
    {
      LoadingBottom_Show();
    }
    
    public void HideTopClouds()
    {
      LoadingTop_Hide();
    }
    
    public void HideBottomClouds()
    {
      LoadingBottom_Hide();
    }
    
    public void LoadingBottom_Default()
    {
      _loadingBottom.StateMachine.SendEvent("default");
    }
    
    public void LoadingBottom_Show()
    {
      _loadingBottom.StateMachine.SendEvent("show");
    }
    
    public void LoadingBottom_Hide()
    {
      _loadingBottom.StateMachine.SendEvent("hide");
    }
    
    public void LoadingTop_Default()
    {
      _loadingTop.StateMachine.SendEvent("default");
    }
    
    public void LoadingTop_Show()
    {
      _loadingTop.StateMachine.SendEvent("show");
    }
    
    public void LoadingTop_Hide()
    {
      _loadingTop.StateMachine.SendEvent("hide");
    }
    
    protected ControlNode _scrollArea;
    
    protected ControlNode _loadingBottom;
    
    protected ControlNode _loadingTop;
    
    protected ControlNode _levelTemplateSize;
    
    protected ControlNode _content;
    
    protected ContainerNode _loadingBottomloadingHolder;
    
    protected ContainerNode _loadingToploadingHolder;
    
    protected override void InitializeComponents()
    {
      _scrollArea = _sceneObject.FindById<ControlNode>("scrollArea");
      _loadingBottom = _sceneObject.FindById<ControlNode>("loadingBottom");
      _loadingTop = _sceneObject.FindById<ControlNode>("loadingTop");
      _levelTemplateSize = _sceneObject.FindById<ControlNode>("levelTemplateSize");
      _content = _scrollArea.FindById<ControlNode>("content");
      // Both loading nodes contain a child with the id loadingHolder. Each is therefore searched
      // under its own loading node, which yields the holder that belongs to it.
      _loadingBottomloadingHolder =
        _loadingBottom.FindById<ContainerNode>("loadingHolder");
      _loadingToploadingHolder = _loadingTop.FindById<ContainerNode>("loadingHolder");
      base.InitializeComponents();
    }
  }
}
