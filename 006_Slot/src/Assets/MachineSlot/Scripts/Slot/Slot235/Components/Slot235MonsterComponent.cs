/*
 * Runs the monster-hunt feature. It holds the 21 stage monsters and marks them defeated from each
 * spin's progressive state. After each spin during an active hunt, it plays the defeat or escape
 * sequence through MonsterController and opens the monster board popup. A hunt begins on a Start
 * message, on a request whose previous response had free spins, or on Recovery, and it ends on
 * End. Multipliers are applied once in Initialize through IMultipliersProvider. _currentLevel
 * tracks the stage the info button shows outside a hunt.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.PopupsComponents;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  internal class Slot235MonsterComponent : ListenerSlotComponent, IRunnerComponent,
    IListener<Slot235Events.NewLevelAchieved>,
    IListener<Recovery>,
    IListener<Start>,
    IListener<End>
  {
    private const int ForestId = 0;
    private const int DesertId = 1;
    private const int MountainsId = 2;
    private const int TopMonsterId = 6;

    private readonly Slot235Config _config;
    private readonly IList<Monster> _monsters;
    private readonly SlotPopupController _popupController;
    private readonly ISlotUiControlFactory _uiControlFactory;
    private readonly IMultipliersProvider _multipliersProvider;

    private MonsterController _controller;
    private bool _isHuntActive;
    private int _currentLevel;

    public Slot235MonsterComponent(ISlotUiControlFactory uiControlFactory, SlotPopupController popupController,
      IMultipliersProvider multipliersProvider, Slot235Config config)
    {
      _config = config;
      _popupController = popupController;
      _uiControlFactory = uiControlFactory;
      _multipliersProvider = multipliersProvider;
      _monsters = CreateMonsters();
    }

    private IList<Monster> CreateMonsters()
    {
      // Seven monsters for each of the three stages, with ids 0–6 and TopMonsterId last. Each (id,
      // stage) pair therefore matches exactly one entry for FindMonster.
      return new List<Monster>
      {
        new Monster(0, ForestId, 18, "Giant Spider"),
        new Monster(1, ForestId, 19, "Goblin"),
        new Monster(2, ForestId, 20, "Dire Wolf"),
        new Monster(3, ForestId, 21, "Skeleton"),
        new Monster(4, ForestId, 22, "Forest Troll"),
        new Monster(5, ForestId, 23, "Dark Elf"),
        new Monster(TopMonsterId, ForestId, 24, "Viperion", true),

        new Monster(0, DesertId, 18, "Giant Scorpion"),
        new Monster(1, DesertId, 19, "Cactus Creature"),
        new Monster(2, DesertId, 20, "Giant Vulture"),
        new Monster(3, DesertId, 21, "Lizard Man"),
        new Monster(4, DesertId, 22, "Ogre"),
        new Monster(5, DesertId, 23, "Mummy"),
        new Monster(TopMonsterId, DesertId, 25, "Glaurung", true),

        new Monster(0, MountainsId, 18, "Dire Ram"),
        new Monster(1, MountainsId, 19, "Harpy"),
        new Monster(2, MountainsId, 20, "Orc"),
        new Monster(3, MountainsId, 21, "Griffin"),
        new Monster(4, MountainsId, 22, "Minotaur"),
        new Monster(5, MountainsId, 23, "Rock Giant"),
        new Monster(TopMonsterId, MountainsId, 26, "Volcanus", true),
      };
    }

    public override void Subscribe()
    {
      base.Subscribe();
      MachineEnvironment.Footer.OnBigButtonsEnableChanged += UpdateMonsterButtonState;
      GameStateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
    }

    public override void Unsubscribe()
    {
      MachineEnvironment.Footer.OnBigButtonsEnableChanged -= UpdateMonsterButtonState;
      if (GameStateMachine != null)
      {
        GameStateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
      }

      base.Unsubscribe();
    }

    public override void Initialize()
    {
      base.Initialize();

      // This starting stage is used by the info-button board until NewLevelAchieved changes it.
      _currentLevel = StartGameResponse.GameStage;
      _controller = new MonsterController(MachineEnvironment.SlotScene, MachineEnvironment.ResourceFactory);
      _controller.InfoButtonClicked += OnInfoButtonClicked;

      foreach (var monster in _monsters)
      {
        // Multipliers are read from StartGameResponse, so they are applied here once and not per
        // spin.
        _multipliersProvider.ApplyMultiplier(monster);
      }
    }

    private void OnMakeRequest(SpinResponse current, SpinResponse previous)
    {
      // When the previous response had no free spins, this request starts no hunt.
      if (previous.FreeSpins.Count == 0)
      {
        return;
      }

      StartHunt();
      // isRestore is false here, so a missing target leads to SetNoTarget(true).
      ShowHuntTarget(current, false);
    }

    public async void Run(Awaiter<bool> awaiter)
    {
      // This runs even when no hunt is active, so the Defeated flags stay current for the info
      // board.
      UpdateMonsterActivity(_monsters, CurrentResponse);
      if (!_isHuntActive)
      {
        return;
      }

      // AddRef is called before the first await and holds the runner until Release at the end.
      awaiter.AddRef();
      var level = CurrentResponse.GameStage;
      var dynamicIcon = CurrentResponse.GetDynamicIcon();
      var isDragon = dynamicIcon != null && FindMonster(dynamicIcon.id, level).Dragon;
      // Taken from the Defeated flags set above, before any animation, so it reflects this spin's
      // result.
      var isCleared = _monsters.Where(x => x.StageId == CurrentResponse.GameStage).All(x => x.Defeated);

      var monsterWinIcon = CurrentResponse.FindIcons(Slot235Constants.MonsterIconIds).FirstOrDefault();
      if (monsterWinIcon != null)
      {
        // When a monster icon is found, the defeat sequence runs in order: the monster animation,
        // then the board popup with that monster, then the defeated animation. IsScatter is
        // cleared on this response first.
        CurrentResponse.IsScatter = false;
        // Matched by DrawableIndex against IconId, whereas the dynamic icon above is matched by
        // monster id.
        var monster = FindMonsterByIcon(monsterWinIcon.DrawableIndex, level);
        await _controller.ShowMonsterAnimAsync(!isDragon);
        await ShowMonsterBoard(level, _monsters, monster);
        await _controller.ShowTargetDefeatedAsync(isDragon);        
      }
      else
      {
        if (dynamicIcon != null)
        {
          await _controller.ShowTargetEscapedAsync(isDragon);
        }

        // Stage results are sent only once no free spins remain. LevelCompleted is sent when the
        // top monster is defeated, and WinDoubled when all seven monsters are.
        if (CurrentResponse.FreeSpins.Count == 0)
        {
          if (FindMonster(TopMonsterId, level).Defeated)
          {
            MachineEnvironment.EventAggregator.SendMessage(new Slot235Events.LevelCompleted(level));
          }

          if (isCleared)
          {
            MachineEnvironment.EventAggregator.SendMessage(new Slot235Events.WinDoubled());
          }
        }       
      }

      if (isCleared)
      {
        _controller.SetNoTarget(true);
      }

      awaiter.Release();
    }

    private void UpdateMonsterActivity(IList<Monster> monsters, SpinResponse response)
    {
      foreach (var monster in monsters.Where(x => x.StageId == response.GameStage).ToList())
      {
        var progression = _multipliersProvider.GetProgressiveState(monster, response);
        // Defeated is true only when the progressive reports currentProgress of exactly 1.
        monster.Defeated = progression.currentProgress == 1;
      }
    }

    private void ShowHuntTarget(SpinResponse response, bool isRestore)
    {
      var icon = response.GetDynamicIcon();
      if (icon != null)
      {
        // The stage comes from CurrentResponse, not from the response argument.
        var monster = FindMonster(icon.id, CurrentResponse.GameStage);
        _controller.SetTarget(monster);
      }
      else
      {
        if (_isHuntActive)
        {
          // A normal request passes true to SetNoTarget, and a recovery passes false.
          _controller.SetNoTarget(!isRestore);
        }
      }
    }

    private void OnInfoButtonClicked()
    {
      if (!_isHuntActive)
      {
        // Not awaited. The board opens in info mode, with no defeated monster.
        ShowMonsterBoard(_currentLevel, _monsters);
      }
    }

    private Monster FindMonster(int id, int stage)
    {
      return _monsters.First(x => x.Id == id && x.StageId == stage);
    }

    private Monster FindMonsterByIcon(int iconId, int stageId)
    {
      return _monsters.First(x => x.IconId == iconId && x.StageId == stageId);
    }

    private void StartHunt()
    {
      // The controller's StartHunt runs only on the change from inactive to active, so repeated
      // Start messages or requests do not restart it. Recovery calls it directly with true.
      if (!_isHuntActive)
      {
        _controller.StartHunt(CurrentResponse.GameStage, false);
      }

      _isHuntActive = true;
    }

    private void UpdateMonsterButtonState(bool enable)
    {
      _controller?.SetButtonEnable(enable);
    }

    private async Task ShowMonsterBoard(int stage, IList<Monster> monsters, Monster defeatedMonster = null)
    {
      var popup = await _uiControlFactory.CreateAndInitializeAsync<Slot235MonsterBoardPopup>();
      popup.InitPopup(stage, monsters, MachineEnvironment.BetManager.TotalFeatureValue, defeatedMonster, _config.BoardAutoCloseDelay);
      await _popupController.ShowAsyncV3(popup);
    }

    public void Handle(Start message)
    {
      StartHunt();
    }

    public void Handle(Recovery message)
    {
      _isHuntActive = true;
      _controller.StartHunt(CurrentResponse.GameStage, true);
      ShowHuntTarget(CurrentResponse, true);
    }

    public void Handle(End message)
    {
      _controller.EndHunt();
      _isHuntActive = false;
    }

    public void Handle(Slot235Events.NewLevelAchieved message)
    {
      _currentLevel = message.Level;
    }
  }
}
