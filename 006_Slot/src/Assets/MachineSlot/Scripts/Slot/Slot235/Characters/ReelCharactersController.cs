/*
 * Moves character nodes between a shared pool node and per-position holder nodes on the reels, and
 * drives the state machines of the hunter frames, free-spin hunters, banners, party, respin sound
 * and scene fade. _occupiedPositions records which holder owns which node. ShowCharacterOnReels
 * and ShowPoster take a node out of the pool, and HideCharacters puts every recorded node back and
 * clears the map. The remaining methods only post named state-machine events and keep no state.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot235.Characters
{
  internal class ReelCharactersController
  {
    /// <summary>
    /// Value stored in _occupiedPositions for the wanted-icon node, so HideCharacters maps this id
    /// back to _wanted instead of indexing _characters.
    /// </summary>
    private const int PosterCharacterId = 4;

    private readonly ControlNode _party;
    private readonly ControlNode _wanted;
    private readonly ControlNode _darkness;
    private readonly ControlNode _respinSound;
    private readonly ContainerNode _characterPool;
    private readonly IList<ContainerNode> _holders;
    private readonly IList<ControlNode> _frames;
    private readonly IList<ControlNode> _banners;
    private readonly IList<ControlNode> _hunters;
    private readonly IList<ControlNode> _characters;

    /// <summary>
    /// Maps a holder position to the id of the node placed there. A position already present is
    /// skipped by both placing methods, so a second call for it does nothing until HideCharacters
    /// runs.
    /// </summary>
    private readonly IDictionary<int, int> _occupiedPositions = new Dictionary<int, int>();

    /// <summary>
    /// Every lookup runs once here. The lists are later indexed by characterId, position or reelId,
    /// so those arguments must fall inside the lists found. The fade node is searched in the whole
    /// scene; the rest are searched only under the pool node.
    /// </summary>
    public ReelCharactersController(ContainerNode scene, string nodeId = "characters")
    {
      _characterPool = scene.FindById<ContainerNode>(nodeId);
      _frames = _characterPool.FindAllByPattern<ControlNode>("hunter_{0}");
      _banners = _characterPool.FindAllByPattern<ControlNode>("banner_{0}");
      _hunters = _characterPool.FindAllByPattern<ControlNode>("fs_hunter_{0}");

      _holders = _characterPool.FindAllByPattern<ContainerNode>("character_holder_{0}");
      _characters = _characterPool.FindAllByPattern<ControlNode>("character_{0}");

      _respinSound = _characterPool.FindById<ControlNode>("respin_sound");
      _wanted = _characterPool.FindById<ControlNode>("wanted_icon");
      _party = _characterPool.FindById<ControlNode>("party");
      _darkness = scene.FindById<ControlNode>("slot_fade");
    }

    public void ShowCharacterOnReels(int characterId, int position)
    {
      if (!_occupiedPositions.ContainsKey(position))
      {
        var child = _characters[characterId];
        // The node is detached from the pool before it is added to the holder. Its entry is
        // recorded so HideCharacters can return it.
        _characterPool.RemoveChild(child, ComponentRemoveMode.Return);
        _holders[position].AddChild(child);
        child.PostStateMachineEvent("idle");
        _occupiedPositions.Add(position, characterId);
      }
    }

    public void HideCharacters()
    {
      if (_occupiedPositions.Count == 0)
      {
        return;
      }

      foreach (var pair in _occupiedPositions)
      {
        // Empties the holder, resets the node to "default" and re-adds it to the pool. Example:
        // after ShowPoster(2), the pair (2, 4) empties holder 2 and returns _wanted rather than
        // _characters[4].
        _holders[pair.Key].RemoveAllChildren(ComponentRemoveMode.Return);
        var characterNode = pair.Value == PosterCharacterId ? _wanted : _characters[pair.Value];
        characterNode.PostStateMachineEvent("default");
        _characterPool.AddChild(characterNode);
      }

      // Cleared only after the loop, because changing a Dictionary while it is being enumerated
      // throws.
      _occupiedPositions.Clear();
    }

    public void ShowPoster(int position)
    {
      if (!_occupiedPositions.ContainsKey(position))
      {
        _characterPool.RemoveChild(_wanted, ComponentRemoveMode.Return);
        _holders[position].AddChild(_wanted);
        _wanted.PostStateMachineEvent("idle");
        _occupiedPositions.Add(position, PosterCharacterId);
      }
    }

    public void RestoreHunterAppearance(int characterId)
    {
      _hunters[characterId].PostStateMachineEvent("on");
    }

    public void ShowHuntersOnFreeSpins(IList<int> hunterIds)
    {
      foreach (var hunterId in hunterIds)
      {
        _hunters[hunterId].PostStateMachineEvent("on");
      }
    }

    public async Task ShowHunterAppearanceAsync(int characterId, CancellationToken token)
    {
      // "static" is posted only once the awaited "show" has completed.
      await _frames[characterId].PostStateMachineEventAsync("show", token).WithCancellation(token);
      _frames[characterId].PostStateMachineEvent("static");
    }

    public Task ShowHunterAbilityAsync(int characterId, CancellationToken token)
    {
      return _hunters[characterId].PostStateMachineEventAsync("anim", token).WithCancellation(token);
    }

    /// <summary>
    /// Pairs with HideFreeSpinHunters. This method switches the party to free-spin mode and resets
    /// the base-game frames. The other switches the party back to base and turns the free-spin
    /// hunters off.
    /// </summary>
    public void HideHunters()
    {
      SetFreeSpinsMode(true);
      foreach (var node in _frames)
      {
        node.PostStateMachineEvent("default");
      }
    }

    public void HideFreeSpinHunters()
    {
      SetFreeSpinsMode(false);
      foreach (var node in _hunters)
      {
        node.PostStateMachineEvent("off");
      }
    }

    public void SetFreeSpinsMode(bool enable)
    {
      _party.PostStateMachineEvent(enable ? "fs" : "base");
    }

    public void ShowRespinState(int characterId)
    {
      _frames[characterId].PostStateMachineEvent("respin");
    }

    public void PlayRespinSound()
    {
      _respinSound.PostStateMachineEvent("play");
    }

    public void ShowBannerOnReel(int reelId)
    {
      _banners[reelId].PostStateMachineEvent("show");
    }

    public void HideBanners()
    {
      foreach (var node in _banners)
      {
        node.PostStateMachineEvent("default");
      }
    }

    public void MakeDarkness()
    {
      _darkness.PostStateMachineEvent("show");
    }

    public void MakeDawn()
    {
      _darkness.PostStateMachineEvent("hide");
    }
  }
}
