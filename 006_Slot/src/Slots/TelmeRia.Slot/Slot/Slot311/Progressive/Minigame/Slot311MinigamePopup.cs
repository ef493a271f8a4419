/*
 * Drives a three-item pick popup. The player taps one of three buttons and the chosen index is
 * returned. Once the outcome is known, each item is filled with its pack's win, pick and
 * multiplier texts and animated through state-machine events. InitializeComponents looks up the
 * node fields by id, and OnInitialize gathers them into index-aligned lists, so button i, item i,
 * the texts of item i and pack i all refer to the same slot. WaitItemSelectedAsync is meant to run
 * before SetResultAsync, whose result carries the selection. The pick and multiplier totals are
 * kept in fields so that SetResultAsync animates a counter only when its value changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ZALVETIA.Common.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Utils;
using System.Linq;
using Monosyne.Entities;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Slots.Common.Machines.Resources;
using System.Collections;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.Minigame
{
    [SceneResource("game311/slot/popups/scatter/scene.object", AsyncStates.NotLoaded)]
    public class Slot311MinigamePopup : PopupV3Layout<Monosyne.Unit>
    {
        /// <summary>
        /// Event names understood by the scene's state machines. Each value equals the string the
        /// matching prime method sends, and SetResultAsync builds the same names by appending
        /// '_pick' or '_multiplier' to 'anim', 'win' and 'dimmed'.
        /// </summary>
        public static class States
        {
              public const string Idle = "idle";
              public const string Anim = "anim";
              public const string AnimPick = "anim_pick";
              public const string AnimMultiplier = "anim_multiplier";
              public const string Win = "win";
              public const string WinPick = "win_pick";
              public const string WinMultiplier = "win_multiplier";
              public const string Dimmed = "dimmed";
              public const string DimmedPick = "dimmed_pick";
              public const string DimmedMultiplier = "dimmed_multiplier";
              public const string Up = "up";
              public const string Off = "off";
              public const string Default = "default";
              public const string On = "on";
        }

	    /// <summary>
	    /// Totals currently shown in the two counters. SetResultAsync compares the new totals with
	    /// these to decide whether to play a counter effect.
	    /// </summary>
	    private int _multipliers;
	    private int _picks;
	    /// <summary>
	    /// Index of the pressed button, written by WaitButtonPressedAsync and returned by
	    /// WaitItemSelectedAsync after the first click.
	    /// </summary>
	    private int _selectedIndex;
        /// <summary>
        /// Lists built in OnInitialize in item order 0, 1, 2, so the same index in each list refers
        /// to the same item.
        /// </summary>
        private IList<ControlNode> _items;
        private IList<BitmapTextNode> _winTextNodes;
        private IList<BitmapTextNode> _pickTextNodes;
        private IList<BitmapTextNode> _multiplierTextNodes;
        private IList<ButtonNode> _buttons;

        #region Nodes

  protected ControlNode _item_0;
  protected ControlNode _item_1;
  protected ControlNode _item_2;
  protected ButtonNode _item_0_touch;
  protected ButtonNode _item_1_touch;
  protected ButtonNode _item_2_touch;
  protected BitmapTextNode _final_pick;
  protected BitmapTextNode _final_multiplier;
  protected ControlNode _puzzle_feature_counter_effect_1;
  protected ControlNode _puzzle_feature_counter_effect_2;
  protected ControlNode _reveal_result_states;
  protected BitmapTextNode _item_0txt;
  protected BitmapTextNode _item_1txt;
  protected BitmapTextNode _item_2txt;
  protected BitmapTextNode _item_0txt_pick;
  protected BitmapTextNode _item_1txt_pick;
  protected BitmapTextNode _item_2txt_pick;
  protected BitmapTextNode _item_0txt_multiplier;
  protected BitmapTextNode _item_1txt_multiplier;
  protected BitmapTextNode _item_2txt_multiplier;
        #endregion
        #region Prime methods (CsAutoPrime tag='$this->generateNodeScriptPrimeTag()')

  /// <summary>
  /// Each prime method sends one fixed event to one node's state machine, and the event strings
  /// repeat the States values.
  /// </summary>
  public void Item0_Idle()
  {
      _item_0.StateMachine.SendEvent("idle");
  }

  public void Item0_Anim()
  {
      _item_0.StateMachine.SendEvent("anim");
  }

  public void Item0_AnimPick()
  {
      _item_0.StateMachine.SendEvent("anim_pick");
  }

  public void Item0_AnimMultiplier()
  {
      _item_0.StateMachine.SendEvent("anim_multiplier");
  }

  public void Item0_Win()
  {
      _item_0.StateMachine.SendEvent("win");
  }

  public void Item0_WinPick()
  {
      _item_0.StateMachine.SendEvent("win_pick");
  }

  public void Item0_WinMultiplier()
  {
      _item_0.StateMachine.SendEvent("win_multiplier");
  }

  public void Item0_Dimmed()
  {
      _item_0.StateMachine.SendEvent("dimmed");
  }

  public void Item0_DimmedPick()
  {
      _item_0.StateMachine.SendEvent("dimmed_pick");
  }

  public void Item0_DimmedMultiplier()
  {
      _item_0.StateMachine.SendEvent("dimmed_multiplier");
  }

  public void Item1_Idle()
  {
      _item_1.StateMachine.SendEvent("idle");
  }

  public void Item1_Anim()
  {
      _item_1.StateMachine.SendEvent("anim");
  }

  public void Item1_AnimPick()
  {
      _item_1.StateMachine.SendEvent("anim_pick");
  }

  public void Item1_AnimMultiplier()
  {
      _item_1.StateMachine.SendEvent("anim_multiplier");
  }

  public void Item1_Win()
  {
      _item_1.StateMachine.SendEvent("win");
  }

  public void Item1_WinPick()
  {
      _item_1.StateMachine.SendEvent("win_pick");
  }

  public void Item1_WinMultiplier()
  {
      _item_1.StateMachine.SendEvent("win_multiplier");
  }

  public void Item1_Dimmed()
  {
      _item_1.StateMachine.SendEvent("dimmed");
  }

  public void Item1_DimmedPick()
  {
      _item_1.StateMachine.SendEvent("dimmed_pick");
  }

  public void Item1_DimmedMultiplier()
  {
      _item_1.StateMachine.SendEvent("dimmed_multiplier");
  }

  public void Item2_Idle()
  {
      _item_2.StateMachine.SendEvent("idle");
  }

  public void Item2_Anim()
  {
      _item_2.StateMachine.SendEvent("anim");
  }

  public void Item2_AnimPick()
  {
      _item_2.StateMachine.SendEvent("anim_pick");
  }

  public void Item2_AnimMultiplier()
  {
      _item_2.StateMachine.SendEvent("anim_multiplier");
  }

  public void Item2_Win()
  {
      _item_2.StateMachine.SendEvent("win");
  }

  public void Item2_WinPick()
  {
      _item_2.StateMachine.SendEvent("win_pick");
  }

  public void Item2_WinMultiplier()
  {
      _item_2.StateMachine.SendEvent("win_multiplier");
  }

  public void Item2_Dimmed()
  {
      _item_2.StateMachine.SendEvent("dimmed");
  }

  public void Item2_DimmedPick()
  {
      _item_2.StateMachine.SendEvent("dimmed_pick");
  }

  public void Item2_DimmedMultiplier()
  {
      _item_2.StateMachine.SendEvent("dimmed_multiplier");
  }

  public void Item0Touch_Up()
  {
      _item_0_touch.StateMachine.SendEvent("up");
  }

  public void Item0Touch_Off()
  {
      _item_0_touch.StateMachine.SendEvent("off");
  }

  public void Item1Touch_Up()
  {
      _item_1_touch.StateMachine.SendEvent("up");
  }

  public void Item1Touch_Off()
  {
      _item_1_touch.StateMachine.SendEvent("off");
  }

  public void Item2Touch_Up()
  {
      _item_2_touch.StateMachine.SendEvent("up");
  }

  public void Item2Touch_Off()
  {
      _item_2_touch.StateMachine.SendEvent("off");
  }

  public void PuzzleFeatureCounterEffect1_Default()
  {
      _puzzle_feature_counter_effect_1.StateMachine.SendEvent("default");
  }

  public void PuzzleFeatureCounterEffect1_Anim()
  {
      _puzzle_feature_counter_effect_1.StateMachine.SendEvent("anim");
  }

  public void PuzzleFeatureCounterEffect2_Default()
  {
      _puzzle_feature_counter_effect_2.StateMachine.SendEvent("default");
  }

  public void PuzzleFeatureCounterEffect2_Anim()
  {
      _puzzle_feature_counter_effect_2.StateMachine.SendEvent("anim");
  }

  public void RevealResultStates_Off()
  {
      _reveal_result_states.StateMachine.SendEvent("off");
  }

  public void RevealResultStates_On()
  {
      _reveal_result_states.StateMachine.SendEvent("on");
  }


        #endregion

        public Slot311MinigamePopup(ContainerNode node) : base(node)
	    {
	    }

        protected override void OnInitialize()
	    {
	        base.OnInitialize();
	        // The lists capture the node fields' current values, so InitializeComponents must
	        // already have assigned them; an unassigned field would enter its list as null.
	        _items = GetItems();
	        _winTextNodes = GetWinTextNodes();
	        _pickTextNodes = GetPickTextNodes();
	        _multiplierTextNodes = GetMultiplierTextNodes();
	        _buttons = GetButtons();
	    }

	    #region API

	    /// <summary>
	    /// Starts one listener per button and resumes as soon as any of them finishes, that is, on
	    /// the first click. Every button is then disabled so no second choice can be made, and the
	    /// index stored by that click is returned.
	    /// </summary>
	    public async Task<int> WaitItemSelectedAsync()
	    {
	        // Select with a two-argument method passes each button together with its position, so
	        // button k reports index k.
	        await Task.WhenAny(_buttons.Select(WaitButtonPressedAsync)).WithCancellation(_cancelationToken);
	        _buttons.ForEach(b => b.Disabled = true);
	        return _selectedIndex;
	    }

	    /// <summary>
	    /// Fills every item's texts, plays the selected item's anim state and waits for it, then
	    /// leaves that item in its win state. It updates the two counters, dims the other items
	    /// together and returns when all dimming transitions finish.
	    /// </summary>
	    public async Task SetResultAsync(Slot311MinigameResult result, CancellationToken token)
	    {
	        // Each pack index is used against the three-element node lists, so Packs can hold at
	        // most three entries, in item order.
	        for (int i = 0; i < result.Packs.Count; i++)
	        {
	            SetupDataForItem(i, result.Packs[i]);
	        }

	        // The postfix picks the variant of each state. For example, a pack with Picks 2 and
	        // Multiplier 0 plays 'anim_pick' and then 'win_pick'.
	        string statePostfix = GetStatePostfix(result.Packs[result.Selection]);
	        await _items[result.Selection].PostStateMachineEventAsync("anim" + statePostfix, token).WithCancellation(token);
	        // The win event is posted without waiting, so the counter updates and dimming start
	        // right away.
	        _items[result.Selection].PostStateMachineEvent("win" + statePostfix);

	        // A counter animates only when its total differs from the one shown. For example,
	        // showing 3 picks and receiving 5 plays the first counter effect and sets the text to
	        // '5'.
	        if (_picks != result.Picks)
	        {
	            PuzzleFeatureCounterEffect1_Anim();
	            SetPicks(result.Picks);
	        }
	        if (_multipliers != result.Multiplier)
	        {
	            PuzzleFeatureCounterEffect2_Anim();
	            SetMultipliers(result.Multiplier);
	        }

	        var tasks = new List<Task>();
	        for (int i = 0; i < result.Packs.Count; i++)
	        {
	            // The selected item keeps its win state; only the other items are dimmed.
	            if (i == result.Selection)
	            {
	                continue;
	            }
	            var pack = result.Packs[i];
	            statePostfix = GetStatePostfix(pack);

	            var t = _items[i].PostStateMachineEventAsync("dimmed" + statePostfix, token).WithCancellation(token);
	            tasks.Add(t);
	        }

	        await Task.WhenAll(tasks);
	    }

        /// <summary>
        /// Stores the total for later comparison and shows it with an X suffix, so 4 becomes '4X'.
        /// </summary>
        public void SetMultipliers(int multipliers)
        {
            _multipliers = multipliers;
            _final_multiplier.TextLineRenderer.Text = string.Format("{0}X", multipliers);
        }

        /// <summary>
        /// Stores the total for later comparison and shows it as a plain number.
        /// </summary>
        public void SetPicks(int picks)
        {
            _picks = picks;
            _final_pick.TextLineRenderer.Text = picks.ToString();
        }

	    #endregion

	    /// <summary>
	    /// Returns an empty suffix when the pack has neither picks nor a multiplier, '_pick' for
	    /// picks and '_multiplier' for a multiplier. The multiplier check runs second, so a pack
	    /// with both, say Picks 1 and Multiplier 2, gets '_multiplier'.
	    /// </summary>
	    private string GetStatePostfix(Slot311MinigamePack pack)
	    {
	        var statePostfix = string.Empty;
	        if (pack.Picks > 0)
	        {
	            statePostfix = "_pick";
	        }

	        if (pack.Multiplier > 0)
	        {
	            statePostfix = "_multiplier";
	        }

	        return statePostfix;
	    }

	    /// <summary>
	    /// Writes the pack's shortened win amount into the item's main text. It writes '+n' or
	    /// '+nX' into the pick or multiplier text only when that value is positive, so Picks 2
	    /// gives '+2' and Multiplier 3 gives '+3X'. When a value is zero, its text is left as it
	    /// was.
	    /// </summary>
	    private void SetupDataForItem(int index, Slot311MinigamePack pack)
	    {
	        _winTextNodes[index].TextLineRenderer.Text = pack.WinAmount.ToShortenedStringEx();
	        if (pack.Picks > 0)
	        {
	            _pickTextNodes[index].TextLineRenderer.Text = string.Format("+{0}", pack.Picks);
	        }
	        if (pack.Multiplier > 0)
	        {
	            _multiplierTextNodes[index].TextLineRenderer.Text = string.Format("+{0}X", pack.Multiplier);
	        }
	    }

	    /// <summary>
	    /// These getters fix the order item 0, 1, 2 that every list shares.
	    /// </summary>
	    private IList<ControlNode> GetItems()
	    {
	        return new List<ControlNode>{_item_0, _item_1, _item_2};
	    }

        private IList<BitmapTextNode> GetWinTextNodes()
        {
            return new List<BitmapTextNode> { _item_0txt, _item_1txt, _item_2txt };
        }
        private IList<BitmapTextNode> GetPickTextNodes()
        {
            return new List<BitmapTextNode> { _item_0txt_pick, _item_1txt_pick, _item_2txt_pick };
        }
        private IList<BitmapTextNode> GetMultiplierTextNodes()
        {
            return new List<BitmapTextNode> { _item_0txt_multiplier, _item_1txt_multiplier, _item_2txt_multiplier };
        }

        private IList<ButtonNode> GetButtons()
	    {
	        return new List<ButtonNode>{_item_0_touch, _item_1_touch, _item_2_touch};
	    }

        /// <summary>
        /// Waits for the first Clicked event through TaskHelpers.FromEvent, which attaches and
        /// removes the handler through the two lambdas. It then records this button's position as
        /// the selection.
        /// </summary>
        private async Task WaitButtonPressedAsync(ButtonNode button, int buttonIndex)
	    {
	        await TaskHelpers.FromEvent(e => button.Clicked += e, e => button.Clicked -= e, _cancelationToken);
	        _selectedIndex = buttonIndex;
	    }

        #region Scene references

        /// <summary>
        /// Finds every node by scene id before calling the base method. The per-item texts are
        /// searched inside their item node under the shared ids 'txt', 'txt_pick' and
        /// 'txt_multiplier', so the item fields must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _item_0 = _sceneObject.FindById<ControlNode>("item_0");
            _item_1 = _sceneObject.FindById<ControlNode>("item_1");
            _item_2 = _sceneObject.FindById<ControlNode>("item_2");
            _item_0_touch = _sceneObject.FindById<ButtonNode>("item_0_touch");
            _item_1_touch = _sceneObject.FindById<ButtonNode>("item_1_touch");
            _item_2_touch = _sceneObject.FindById<ButtonNode>("item_2_touch");
            _final_pick = _sceneObject.FindById<BitmapTextNode>("final_pick");
            _final_multiplier = _sceneObject.FindById<BitmapTextNode>("final_multiplier");
            _puzzle_feature_counter_effect_1 = _sceneObject.FindById<ControlNode>("puzzle_feature_counter_effect_1");
            _puzzle_feature_counter_effect_2 = _sceneObject.FindById<ControlNode>("puzzle_feature_counter_effect_2");
            _reveal_result_states = _sceneObject.FindById<ControlNode>("reveal_result_states");
            _item_0txt = _item_0.FindById<BitmapTextNode>("txt");
            _item_1txt = _item_1.FindById<BitmapTextNode>("txt");
            _item_2txt = _item_2.FindById<BitmapTextNode>("txt");
            _item_0txt_pick = _item_0.FindById<BitmapTextNode>("txt_pick");
            _item_1txt_pick = _item_1.FindById<BitmapTextNode>("txt_pick");
            _item_2txt_pick = _item_2.FindById<BitmapTextNode>("txt_pick");
            _item_0txt_multiplier = _item_0.FindById<BitmapTextNode>("txt_multiplier");
            _item_1txt_multiplier = _item_1.FindById<BitmapTextNode>("txt_multiplier");
            _item_2txt_multiplier = _item_2.FindById<BitmapTextNode>("txt_multiplier");
            base.InitializeComponents();
        }

        #endregion
    }
}
