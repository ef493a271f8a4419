/*
 * Builds and starts this slot's prize wheel. Each configured sector looks up its prize message and
 * value, binds to scene node item_{DisplayIndex}, and adds one cell-based sector per sub-sector,
 * all sharing one content facade. States come from Slot221WheelStateBuilder. Start asks the
 * selector for a stop sector, then sets the adjust state's stop angle and the finishing state's
 * duration before starting the base rotation.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using System.Linq;
using TelmeRia.Slot.Slot.Slot221.Bonus;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.CustomConfig;
using TelmeRia.Slot.Wheel.SectorContent;
using TelmeRia.Slot.Wheel.WheelStates;
using TelmeRia.Shared.Slot.Wheel;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot221.Wheel
{
  public class Slot221WheelControllerFacade : WheelControllerFacadeBase
  {
    /// <summary>
    /// Must equal the index the state builder gives its fourth state, which is 3.
    /// </summary>
    public const int FinishRotationStateIndex = 3;

    private readonly Slot221WheelSectorSelector _sectorSelector;
    private readonly IList<Slot221BonusPrizeMessage> _prizeMessages;
    private readonly IList<double> _prizeValues;
    private readonly int _level;
    private readonly Slot221WheelConfig _config;
    private readonly AbstractNode _scene;
    private readonly IWheelNameConvention _nameConvention;
	/// <summary>
	/// Must equal the index of the Slot221RelativeRotationAdjustState in the built states, 2;
	/// another state type at this index makes the cast in Start throw.
	/// </summary>
	private int _rotationAdjustStateIndex = 2;

    public Slot221WheelControllerFacade(IFramePulse framePulse, Slot221WheelConfig config, AbstractNode scene,
      IWheelNameConvention nameConvention, Slot221WheelSectorSelector sectorSelector,
      IList<Slot221BonusPrizeMessage> prizes, IList<double> prizeValues, int level)
    : base(framePulse, new NullSectorChangedSoundHandler(), 0, WheelSegmentType.Left)
    {
      _config = config;
      _scene = scene;
      _nameConvention = nameConvention;
      _sectorSelector = sectorSelector;
      _prizeMessages = prizes;
      _prizeValues = prizeValues;
      _level = level;
    }

    public void Start(int prizeId)
    {
      // First throws if no state carries the expected index.
      var selectionResult = _sectorSelector.Select(WheelController.Sectors, prizeId);

      ((Slot221RelativeRotationAdjustState)WheelController.States.First(i => i.Index == _rotationAdjustStateIndex))
        .WithStopDistanceAngle(selectionResult.AdjustDistanceAngle);

      ((RotationState)WheelController.States.First(i => i.Index == FinishRotationStateIndex))
        .WithDuration(selectionResult.Duration);

      base.Start(selectionResult.StopSector);
    }

    protected override TransformModel GetWheelTransform()
    {
      return _scene.FindById<AbstractNode>(_nameConvention.WheelName).TransformModel;
    }

    protected override IReadOnlyList<IWheelSector> CreateSectors()
    {
      var builder = new LeftCellWheelSectorBuilder();

      foreach (var sector in _config.SectorConfig)
      {
        var prizeInfo = _prizeMessages.First(i => i.id == sector.PrizeId);
        // The value list is indexed by the prize message id rather than by position, and the cast
        // truncates, so 12.9 becomes 12.
        long prizeValue = (long)_prizeValues[prizeInfo.id];

        var content = new WheelSectorContent(sector.PrizeId, prizeValue);
        var sectorObject = _scene.FindById<ControlNode>($"item_{sector.DisplayIndex}");
        var sectorText = sectorObject.FindById<AbstractTextRendererNode>("prize_text");
        var facade = new Slot221WheelSectorContentFacade(_level, content, sectorObject, sectorText, x => x.ToShortenedString());

        // A sector with sub-sectors of 3 and 2 cells adds two wheel sectors that share the same
        // facade.
        foreach (var subSector in sector.SubSectors)
          builder.AddSector(subSector.CellCount, facade);
      }

      return builder.Build();
    }

    protected override IReadOnlyList<IWheelState> CreateStates()
    {
      return new Slot221WheelStateBuilder().Build(_config);
    }

    protected override ISectorDetector CreateSectorDetector()
    {
      return new LeftDirectionSectorDetector();
    }
  }
}
