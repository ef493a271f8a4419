/*
 * Wraps one building level scene object. It exposes measurements read from layout nodes, holds the
 * room content where items, blocker content and under-construction content are placed, and drives
 * the level's locked, unlock and active states. InitializeComponents finds the named nodes.
 * OnInitialize then moves roomContentHolder into a new CullingNode under level, so every later
 * AddChild or RemoveChild on the room holder acts inside that culled wrapper. Grid items are
 * placed in roomContentHolder's space, with their layer used as draw order. The two
 * Calculate…CoordinateScale methods relate a sheet's size to the holder's size.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace
{
  using ZALVETIA.Common.UI.Model.Palace;
  using Monosyne;
  using Monosyne.Components;
  using Monosyne.Ext;
  using Monosyne.Fsm;
  using Monosyne.Renderers;
  using Monosyne.Scene.V3;
  using Monosyne.Scene.V3.Layout;
  using Slots.Common.Scene.Resources;
  using Slots.Common.Screen;
  using Slots.Common.Utils;
  using System.Threading;
  using System.Threading.Tasks;
  
  [SceneResource(
    "Palace/Building/buildingLevel.object",
    AsyncStates.None)]
  [NotUniquePerMoment(
    9)]
  public class PalaceBuildingLevelUiControl : UiControl, IBorderWalkArea
  {
    /// <summary>
    /// Used only to supply the landscape coordinate system as the rectangle that the room holder is
    /// culled against.
    /// </summary>
    private readonly IScreenManager _screenManager;

    public ContainerNode BackgroundHolder
    {
      get { return _backgroundHolder; }
    }
    
    public ContainerNode RoomContentHolder
    {
      get { return _roomContentHolder; }
    }
    
    /// <summary>
    /// These sizes are read from a node's bounding rectangle on every call, so they follow that
    /// node's current size in the scene object rather than a cached value.
    /// </summary>
    public int RoomHeight
    {
      get { return _roomContentHolder.BoundingRect.Height; }
    }
    
    public int DistanceBetweenTogaLayers
    {
      get { return _distanceBetweenLayers.BoundingRect.Height; }
    }
    
    public int SpecialItemsLayerHeight
    {
      get { return _specialItemsLayer.BoundingRect.Height; }
    }
    
    public int ShiftFromLeftBorder
    {
      get { return _shiftFromLeftBorder.BoundingRect.Width; }
    }
    
    public int ShiftFromRightBorder
    {
      get { return _shiftFromRightBorder.BoundingRect.Width; }
    }
    
    public Rectangle CharacterTemplateRectangle
    {
      get { return _characterTemplate.BoundingRect; }
    }
    
    public Vector2D LeftSpawnPosition
    {
      get { return _characterSpawnPlaceLeft.TransformModel.Position; }
    }
    
    public Vector2D RightSpawnPosition
    {
      get { return _characterSpawnPlaceRight.TransformModel.Position; }
    }
    
    public PalaceBuildingLevelUiControl(AbstractNode rootNode, IScreenManager screenManager) :
      base(rootNode)
    {
      _screenManager = screenManager;
    }
    
    public static class States
    {
      public const string LevelLocked = "levelLocked";
      public const string Unlock = "unlock";
      public const string Active = "active";
      public const string Default = "default";
      public const string Play = "play";
    }
    
    protected override void OnInitialize()
    {
      base.OnInitialize();
      // Detaches the room holder from its original parent so it can be re-parented under the
      // culling node built next.
      _roomContentHolder.Parent.RemoveChild(
        child: _roomContentHolder,
        mode: ComponentRemoveMode.ExceptSelf);
      // The culling node takes the room holder's size, draw order 2 and the screen manager's
      // landscape coordinate system as its world cull rectangle.
      var culledRoomHolder = new CullingNode(
        game: _roomContentHolder.Game,
        bypassParentCulling: CullingBypass.None)
      {
        BoundingRect = new Rectangle(_roomContentHolder.BoundingRect.Size()),
        DrawOrder = 2,
        WorldCullRect = _screenManager.LandscapeCoordinateSystem,
      };
      culledRoomHolder.AddChild(_roomContentHolder);
      // The wrapper is added to level, not to the holder's old parent, so the room content ends up
      // directly under level wherever it was nested before.
      _level.AddChild(culledRoomHolder);
    }
    
    public void SetLeftDecoration(PalaceLevelDecorationUiControl decoration)
    {
      // The decoration is switched to its left state before it is attached to the left holder.
      // SetRightDecoration does the same for the right side.
      decoration.Decoration_Left();
      _buildingDecorationLeftHolder.AddChild(decoration);
    }
    
    public void SetRightDecoration(PalaceLevelDecorationUiControl decoration)
    {
      decoration.Decoration_Right();
      _buildingDecorationRightHolder.AddChild(decoration);
    }
    
    public void SetBlockerLevelContent(
      PalaceBlockerLevelContentUiControl blockerLevelContent)
    {
      _roomContentHolder.AddChild(blockerLevelContent);
    }
    
    public void SetStubLevelContent(PalaceUnderConstructionLevelUi underConstructionLevelUi)
    {
      _roomContentHolder.AddChild(underConstructionLevelUi);
    }
    
    /// <summary>
    /// The item is added before its position and draw order are set. x and y are positions in
    /// roomContentHolder's space. A sheet position multiplied by the matching
    /// Calculate…CoordinateScale result gives a position in that space.
    /// </summary>
    public void AddItemToGridCoords(
      float x,
      float y,
      int layerNumber,
      AbstractNode item)
    {
      _roomContentHolder.AddChild(item);
      item.TransformModel.Position = new Vector2D(x, y);
      item.DrawOrder = layerNumber;
    }
    
    public void RemoveItem(AbstractNode item)
    {
      _roomContentHolder.RemoveChild(
        child: item,
        mode: ComponentRemoveMode.ExceptChildren);
    }
    
    public void SetLockedState(long coinsAmount)
    {
      Level_LevelLocked();
      _text.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
    }
    
    public float CalculateWidthCoordinateScale(int sheetWidth)
    {
      // Both values are converted to float so the division is not integer division. A 1200-wide
      // holder over a 400-wide sheet gives 3.0, and 1000 over 400 gives 2.5 rather than 2. A
      // sheetWidth of 0 gives infinity rather than an exception.
      return (float)_roomContentHolder.BoundingRect.Width / (float)sheetWidth;
    }
    
    public float CalculateHeightCoordinateScale(int sheetHeight)
    {
      return (float)_roomContentHolder.BoundingRect.Height / (float)sheetHeight;
    }
    
    public Task PlayUnlockAnimation()
    {
      // If level is already in the unlock state, a completed task is returned, so a second call
      // during unlocking does not post unlock again.
      if(_level.IsInState("unlock"))
      {
        return Task.CompletedTask;
      }
      return _level.PostStateMachineEventAsync(
        stateMachineInEvent: "unlock",
        actionCancellationToken: default(CancellationToken));
    }
    
    public PalaceTrophyItemPositionData
      GetTrophyItemPositionDataByPositionNumber(int positionId)
    {
      // The id is built by appending positionId, so 2 looks up "boardSpecialItemPosition2". The
      // fields below look up 0 through 4.
      var trophyPosition =
        _level.FindById<ContainerNode>("boardSpecialItemPosition" + positionId);
      // Both coordinates are cast to int, which truncates toward zero, so 12.7 becomes 12. The
      // layer number is always 1000, whatever the position.
      return new PalaceTrophyItemPositionData
      {
        PositionX = (int)trophyPosition.TransformModel.PositionX,
        PositionY = (int)trophyPosition.TransformModel.PositionY,
        LayerNumber = 1000,
      };
    }
    
    public void Level_LevelLocked()
    {
      _level.StateMachine.SendEvent("levelLocked");
    }
    
    public void Level_Unlock()
    {
      _level.StateMachine.SendEvent("unlock");
    }
    
    public void Level_Active()
    {
      _level.StateMachine.SendEvent("active");
    }
    
    public void HeroAppearSound_Default()
    {
      _heroAppearSound.StateMachine.SendEvent("default");
    }
    
    public void HeroAppearSound_Play()
    {
      _heroAppearSound.StateMachine.SendEvent("play");
    }
    
    protected ControlNode _buildingDecorationLeftHolder;
    
    protected ControlNode _buildingDecorationRightHolder;
    
    protected ControlNode _level;
    
    protected ControlNode _characterTemplate;
    
    protected ControlNode _heroAppearSound;
    
    protected ControlNode _backgroundHolder;
    
    protected ContainerNode _lockedChapterAmount;
    
    protected ContainerNode _roomContentHolder;
    
    protected ContainerNode _boardSpecialItemPosition0;
    
    protected ContainerNode _boardSpecialItemPosition1;
    
    protected ContainerNode _boardSpecialItemPosition2;
    
    protected ContainerNode _boardSpecialItemPosition3;
    
    protected ContainerNode _boardSpecialItemPosition4;
    
    protected ContainerNode _oneCellBoundsTemplate;
    
    protected ContainerNode _distanceBetweenLayers;
    
    protected ContainerNode _specialItemsLayer;
    
    protected ContainerNode _shiftFromLeftBorder;
    
    protected ContainerNode _shiftFromRightBorder;
    
    protected ContainerNode _characterSpawnPlaceRight;
    
    protected ContainerNode _characterSpawnPlaceLeft;
    
    protected BitmapTextNode _text;
    
    protected override void InitializeComponents()
    {
      // Top-level nodes are searched from the scene root and the rest from level, and text from
      // lockedChapterAmount. So level and lockedChapterAmount must be found before their children,
      // and base.InitializeComponents runs only after every field is set.
      _buildingDecorationLeftHolder =
        _sceneObject.FindById<ControlNode>("buildingDecorationLeftHolder");
      _buildingDecorationRightHolder =
        _sceneObject.FindById<ControlNode>("buildingDecorationRightHolder");
      _level = _sceneObject.FindById<ControlNode>("level");
      _characterTemplate = _sceneObject.FindById<ControlNode>("characterTemplate");
      _heroAppearSound = _sceneObject.FindById<ControlNode>("heroAppearSound");
      _backgroundHolder = _level.FindById<ControlNode>("backgroundHolder");
      _lockedChapterAmount = _level.FindById<ContainerNode>("lockedChapterAmount");
      _roomContentHolder = _level.FindById<ContainerNode>("roomContentHolder");
      _boardSpecialItemPosition0 =
        _level.FindById<ContainerNode>("boardSpecialItemPosition0");
      _boardSpecialItemPosition1 =
        _level.FindById<ContainerNode>("boardSpecialItemPosition1");
      _boardSpecialItemPosition2 =
        _level.FindById<ContainerNode>("boardSpecialItemPosition2");
      _boardSpecialItemPosition3 =
        _level.FindById<ContainerNode>("boardSpecialItemPosition3");
      _boardSpecialItemPosition4 =
        _level.FindById<ContainerNode>("boardSpecialItemPosition4");
      _oneCellBoundsTemplate = _level.FindById<ContainerNode>("oneCellBoundsTemplate");
      _distanceBetweenLayers = _level.FindById<ContainerNode>("distanceBetweenLayers");
      _specialItemsLayer = _level.FindById<ContainerNode>("specialItemsLayer");
      _shiftFromLeftBorder = _level.FindById<ContainerNode>("shiftFromLeftBorder");
      _shiftFromRightBorder = _level.FindById<ContainerNode>("shiftFromRightBorder");
      _characterSpawnPlaceRight =
        _level.FindById<ContainerNode>("characterSpawnPlaceRight");
      _characterSpawnPlaceLeft =
        _level.FindById<ContainerNode>("characterSpawnPlaceLeft");
      _text = _lockedChapterAmount.FindById<BitmapTextNode>("text");
      base.InitializeComponents();
    }
  }
}
