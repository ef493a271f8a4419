/*
 * Popup board that shows each monster of one stage with its payout, which is the bet times the
 * monster's multiplier. When a monster was just defeated, the board plays that monster's win state
 * and shows the award. InitializeComponents caches the level and monster nodes and wires the
 * buttons. InitPopup must run before the popup opens, because the open handler, the award's
 * "shown" event and the board button all use the stage and monster it stores. Opening posts "show"
 * to the scene, and the award's "shown" event then triggers the win display.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  [SlotResource("slot/popups/monsters_board/scene.object")]
  internal partial class Slot235MonsterBoardPopup : PopupV3Layout<Unit> 
  {
    private const int LevelsCount = 3;
    private const int MonstersCount = 7;

    private ButtonNode _backButton;
    private BitmapTextNode _total;
    private ControlNode _award;
    private ControlNode _title;
    private ControlNode _info;
    private GameTimer _timer;

    /// <summary>
    /// Holds _levels[stage] and _monsters[stage][monsterId], filled for stages 0–2 and monsters
    /// 0–6. Any other key throws on lookup.
    /// </summary>
    private readonly IDictionary<int, AbstractNode> _levels = new Dictionary<int, AbstractNode>();
    private readonly IDictionary<int, IDictionary<int, AbstractNode>> _monsters =
      new Dictionary<int, IDictionary<int, AbstractNode>>();

    private long _bet;
    private int _stage;
    private int _autoCloseDelay;
    private Monster _defeatedMonster;

    public Slot235MonsterBoardPopup(ContainerNode node) : base(node)
    {
    }

    protected override void InitializeComponents()
    {
      base.InitializeComponents();
      _title = _sceneObject.FindById<ControlNode>("title");
      _award = _sceneObject.FindById<ControlNode>("award");
      _info = _sceneObject.FindById<ControlNode>("info");

      _total = _award.FindById<BitmapTextNode>("total");

      for (int stageId = 0; stageId < LevelsCount; stageId++)
      {
        var level = _sceneObject.FindById<AbstractNode>(string.Format("level_{0}", stageId));
        _levels.Add(stageId, level);

        var monsters = new Dictionary<int, AbstractNode>();
        for (int monsterId = 0; monsterId < MonstersCount; monsterId++)
        {
          var monsterValue = level.FindById<AbstractNode>(string.Format("monster_{0}", monsterId));
          monsters.Add(monsterId, monsterValue);
        }

        _monsters.Add(stageId, monsters);
      }

      var boardButton = _sceneObject.FindById<ButtonNode>("board_button");
      boardButton.Clicked += OnBoardButtonClicked;      

      _backButton = _sceneObject.FindById<ButtonNode>("back_button");
      _backButton.Clicked += OnBackButtonClicked;

      OnOpened += OnSceneReady;

      // The win display waits for the award's "shown" event, not for the popup opening.
      _award.EventFilters.Add(new EventFilterByEventName("shown", OnStartAnimationShown));
    }

    public void InitPopup(int stage, IList<Monster> monsters, long bet, Monster defeatedMonster, int autoCloseDelay)
    {
      _bet = bet;
      _stage = stage;
      _autoCloseDelay = autoCloseDelay;
      _defeatedMonster = defeatedMonster;

      // A non-null defeatedMonster selects result mode: the back button is hidden, the level is
      // shown and the info is hidden. Otherwise the popup opens as an info board.
      var isDefeatedLevel = defeatedMonster != null;
      if (isDefeatedLevel)
      {
        _backButton.PostStateMachineEvent("hide");
        _levels[stage].PostStateMachineEvent("on");
        _info.PostStateMachineEvent("off");
      }
      else
      {
        _title.PostStateMachineEvent("idle");
        _info.PostStateMachineEvent("on");
      }

      for (int id = 0; id < MonstersCount; id++)
      {
        // First throws unless the list holds a monster with this stage and id, so monsters must
        // cover ids 0–6 for the stage. Example: a bet of 100 and a multiplier of 18 put 1800 on
        // that monster's value text.
        var monster = monsters.First(x => x.StageId == stage && x.Id == id);
        var value = bet * monster.Multiplier;
        _monsters[stage][id].FindById<BitmapTextNode>("value").TextRenderer.Text =
          value.ToCommaSeparatedString();

        // Applies only in result mode. Monsters defeated earlier are set to "static", while the
        // just-defeated one is left for its "win" state in OnStartAnimationShown.
        if (monster.Defeated && isDefeatedLevel && defeatedMonster.Id != monster.Id)
        {
          _monsters[stage][id].PostStateMachineEvent("static");
        }
      }
    }

    private void OnSceneReady()
    {
      _sceneObject.PostStateMachineEvent("show");
    }

    private void OnStartAnimationShown()
    {
      // In info mode this handler does nothing.
      if (_defeatedMonster != null)
      {
        _monsters[_stage][_defeatedMonster.Id].PostStateMachineEvent("win");
        _total.TextRenderer.Text = (_bet * _defeatedMonster.Multiplier).ToCommaSeparatedString();
        CreateTimer();
      }
    }

    private void OnBoardButtonClicked()
    {
      _title.PostStateMachineEvent("static");
      _info.PostStateMachineEvent("off");
      _levels[_stage].PostStateMachineEvent("idle");
    }

    private void OnBackButtonClicked()
    {
      Close();
    }
  }
}
