/*
 * Runs the wheel-of-fortune bonus. ShowAsync creates the popup and a wheel controller whose
 * sectors follow the configured sector list. Sector labels come from the coin prizes, and the
 * popup is then shown. RotateAsync must come after ShowAsync, since it uses the sectors and
 * controller built there. It spins to the given sector and then plays the popup's finish sequence.
 * The controller's angle updates rotate the wheel node, sector changes play a click, and closing
 * the popup disposes the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot263.Wheel;
using TelmeRia.Slot.Wheel;
using TelmeRia.Slot.Wheel.SectorContent;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    internal class Slot263WheelOfFortuneController : IWheelOfFortuneController
    {
        private readonly IStageHolder _holder;
        private readonly ISlotUiControlFactory _factory;
        private readonly Slot263WheelConfig _wheelConfig;
        private readonly IList<Slot263WheelSector> _sectorConfig;
        private IWheelOfFortunePopup _popup;
        private TelmeRia.Slot.Wheel.IWheelController _controller;
        private IReadOnlyList<TelmeRia.Slot.Wheel.IWheelSector> _sectors;

        public Slot263WheelOfFortuneController(IWheelOfFortuneConfig config, ISlotUiControlFactory factory, IStageHolder holder)
        {
            _holder = holder;
            _factory = factory;
            _wheelConfig = config.WheelOfFortuneConfig;
            _sectorConfig = _wheelConfig.SectorPrizes;
        }

        public async Task ShowAsync(IList<double> coinPrizes)
        {
            var token = _holder.CurrentStage.StageCancellationToken;
            // The popup must exist before the wheel controller is built, since sector labels and
            // the frame pulse come from its Wheel node.
            _popup = await CreateScatterPopupAsync(token);
            _controller = CreateWheelController(coinPrizes);

            // Checked after both awaits, so a stage cancelled meanwhile never shows the popup.
            token.ThrowIfCancellationRequested();
            // Not awaited; the show animation is started by the popup's own ShowAsync below.
            _holder.CurrentStage.Screen.ShowPopupV3Async(_popup, token);

            _controller.SectorChanged += OnSectorChanged;
            _popup.OnClosed += PopupOnOnClosed;
            await _popup.ShowAsync();
        }

        public async Task RotateAsync(int sectorId, bool isJackpotWon)
        {
            var token = _holder.CurrentStage.StageCancellationToken;
            // The sector index follows the order of the configured SectorPrizes list.
            var sector = _sectors[sectorId];
            token.ThrowIfCancellationRequested();

            _controller.Start(sector);
            await _controller.WaitStopAsync();

            token.ThrowIfCancellationRequested();
            // Runs only after the wheel reports it stopped, so the win sound and indicator play on
            // the landed sector.
            await _popup.FinishAsync(isJackpotWon);
        }

        private Task<Slot263WheelOfFortunePopup> CreateScatterPopupAsync(System.Threading.CancellationToken token)
            => _factory.CreateAndInitializeAsync<Slot263WheelOfFortunePopup>(token);

        private TelmeRia.Slot.Wheel.IWheelController CreateWheelController(IList<double> coinPrizes)
        {
            // Sectors must be set before the WheelController is built, because the controller
            // receives them.
            _sectors = CreateSectors(coinPrizes);

            var framePulse= _popup.Wheel.GetFramePulse();
            var detector = new RightDirectionSectorDetector();
            // Uses the right-direction detector, a start value of 0 and cell segments.
            var rotate = new WheelController(framePulse, _sectors, CreateStates(), detector, 0, WheelSegmentType.Cell);
            rotate.AngleChanged += OnAngleChanged;
            return rotate;
        }

        private void OnSectorChanged(TelmeRia.Slot.Wheel.IWheelSector sector)
        {
            _popup.PlayClickSound();
        }

        private void OnAngleChanged(float angle)
        {
            _popup.Wheel.TransformModel.Angle = angle;
        }

        /// <summary>
        /// Sectors that share a Value share one WheelSectorContent instance. Each sector gets equal
        /// weight 1.0, so all cells are the same size.
        /// </summary>
        private IReadOnlyList<TelmeRia.Slot.Wheel.IWheelSector> CreateSectors(IList<double> coinPrizes)
        {
            var builder = new RightCellWheelSectorBuilder();
            var contents = _sectorConfig
                .GroupBy(i => i.Value)
                .ToDictionary(k => k.Key, v => new WheelSectorContent(v.Key));

            FillSectors(_sectorConfig, coinPrizes);

            foreach (var sector in _sectorConfig)
            {
                builder.AddSector(1.0f, contents[sector.Value]);
            }

            return builder.Build();
        }

        /// <summary>
        /// Writes prize i into the text of wheel child item_i, so prizes must hold at least
        /// config.Count entries. Items without a txt node are skipped.
        /// </summary>
        public void FillSectors(IList<Slot263WheelSector> config, IList<double> prizes)
        {
            for (int i = 0; i < config.Count; i++)
            {
                var text = _popup.Wheel.FindById<ContainerNode>($"item_{i}").FindById<AbstractTextRendererNode>("txt");
                if (text != null)
                {
                    text.TextRenderer.Text = prizes[i].ToShortenedStringEx();
                }
            }
        }

        private IReadOnlyList<TelmeRia.Slot.Wheel.IWheelState> CreateStates()
        {
            var builder = new Slot263WheelOfFortuneStateBuilder();
            // The cast requires the wheel config to also implement the wheel library's
            // IWheelConfig.
            return builder.Build((TelmeRia.Slot.Wheel.IWheelConfig) _wheelConfig);
        }

        /// <summary>
        /// Removes itself from OnClosed before disposing the controller, so one popup closes once.
        /// _controller may be null.
        /// </summary>
        private void PopupOnOnClosed(Unit unit)
        {
            _popup.OnClosed -= PopupOnOnClosed;
            _controller?.Dispose();
        }
    }
}
