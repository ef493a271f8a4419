/*
 * Splits each spin response among several reel engines. On startup it reads shared objects from
 * the multi-engine machine environment and builds a placeholder reel grid per engine.
 * UpdateOnResponseReceived then asks each engine's reel mapping whether it is active and sets the
 * engine's Active flag. It stores that engine's slice of view reels and win lines in the shared
 * response holder, or empty placeholders if the engine is inactive. An optional engine index marks
 * an engine that this component never treats as active.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SlotCommon.GameStateMachine;
using Newtonsoft.Json;

namespace TelmeRia.Slot.MultiEngine
{
  internal class MultiEngineGameStateMachineComponent : NewGameStateMachineComponent
  {
    private readonly int _animEngineIndex;
    protected MultiEngineResponseHolder _responseHolder;
    private ReadOnlyCollection<MultiEngineReelMapping> _reelMappings;
    protected MultiReelEngines _multiReelEngines;
    /// <summary>
    /// One grid per engine, with ReelCount columns of LineCount cells each filled with -1. For
    /// example, 5 reels and 3 lines give five lists of [-1,-1,-1].
    /// </summary>
    protected List<List<int>>[] _emptyReels;

    public MultiEngineGameStateMachineComponent(
      IGameStateMachine<SpinResponse> gameStateMachine,
      int animEngineIndex = -1)
      : base(gameStateMachine)
    {
      this._animEngineIndex = animEngineIndex;
    }

    public override void Initialize()
    {
      MultiEngineMachineEnvironment machineEnvironment = (MultiEngineMachineEnvironment) this.MachineEnvironment;
      this._responseHolder = machineEnvironment.MultiResponseHolder;
      this._reelMappings = machineEnvironment.ReelMappings;
      this._multiReelEngines = machineEnvironment.MultiReelEngines;
      this._emptyReels = new List<List<int>>[machineEnvironment.EnginesCount];
      for (int index = 0; index < machineEnvironment.EnginesCount; ++index)
      {
        IGraphicsSlotParams multiSlotParam = machineEnvironment.MultiSlotParams.Params[index];
        List<List<int>> intListList = new List<List<int>>(multiSlotParam.ReelCount);
        for (int count = 0; count < multiSlotParam.ReelCount; ++count)
          intListList.Add(Enumerable.Repeat<int>(-1, multiSlotParam.LineCount).ToList<int>());
        this._emptyReels[index] = intListList;
      }
      // Fills the holder from the start-game response. It relies on the fields set above, so it
      // must come after them.
      this.UpdateOnResponseReceived(this.StartGameResponse);
      base.Initialize();
    }

    protected virtual void UpdateOnResponseReceived(SpinResponse response)
    {
      // The holder is cleared first so no slice from the previous response survives. The loop then
      // rewrites every engine index.
      this._responseHolder.Clear();
      for (int index = 0; index < this._multiReelEngines.ReelEngines.Count; ++index)
      {
        // The stop state's current response is passed as the previous one, so a mapping can judge
        // activity against the last shown spin.
        bool isActive = this.IsEngineActive(index, response.ViewReels, response, this._gameStateMachine.Stop.CurrentResponse);
        this._responseHolder.IsActiveEngines[index] = isActive;
        if (isActive)
        {
          this._multiReelEngines.ReelEngines[index].Active = true;
          this._responseHolder.SubViewReels[index] = this.ExtractSubViewReels(index, response.ViewReels);
          this._responseHolder.SubWinLines[index] = this.ExtractSubWinLines(index, response.WinLines);
        }
        else
        {
          this._multiReelEngines.ReelEngines[index].Active = false;
          // Every inactive engine reuses the same cached -1 grid across responses rather than a
          // fresh copy.
          this._responseHolder.SubViewReels[index] = this._emptyReels[index];
          this._responseHolder.SubWinLines[index] = new List<Line>(0);
        }
      }
    }

    protected virtual bool IsEngineActive(
      int index,
      List<List<int>> viewReels,
      SpinResponse current,
      SpinResponse previous)
    {
      // With the default animEngineIndex of -1 no index matches, so only the mapping decides.
      // Otherwise the animation engine is always reported inactive.
      return this._reelMappings[index].IsActive(viewReels, current, previous) && index != this._animEngineIndex;
    }

    protected List<List<int>> ExtractSubViewReels(int index, List<List<int>> viewReels)
    {
      return this._reelMappings[index].ExtractSubViewReels(viewReels);
    }

    protected List<Line> ExtractSubWinLines(int index, List<Line> winLines)
    {
      return this._reelMappings[index].ExtractSubWinLines(winLines);
    }
  }
}
