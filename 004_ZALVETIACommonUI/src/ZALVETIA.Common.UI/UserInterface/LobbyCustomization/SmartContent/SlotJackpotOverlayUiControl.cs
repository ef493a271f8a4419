/*
 * Shows a jackpot prize amount as a rolling counter built from cloned copies of a digit text node.
 * The first value is shown at once, and later values run as a repeated shift action driven by the
 * game's frame pulse. The repeat count is capped so that a large jump only animates its last 100
 * steps.
 */
using Monosyne.Components;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.ShiftedCounter;
using Slots.Common.Utils;
using System;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    [SceneResource("LobbyCustomization/SlotIcon/Jackpot.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotJackpotOverlayUiControl : UiControl
    {
        #region private fields
        /// <summary>
        /// Number of cloned text cells made from symbol_txt for the counter line.
        /// </summary>
        private const int JackpotDigitsBufferSize = 50;
        private const int JackpotShiftDuration = 250;
        /// <summary>
        /// Most steps one update animates; a rise bigger than this jumps straight to value minus
        /// 100 and counts from there.
        /// </summary>
        private const int JackpotCountingDelta = 100;

        /// <summary>
        /// Any negative value marks "not shown yet", so the first SetJackpotPrizePool call skips
        /// the animation.
        /// </summary>
        private double _currentValue = -1;
        private ActionActivator _actionActivator;
        private LineCells _lineCells;

        protected ContainerNode _symbol_holder;
        protected BitmapTextNode _digital_txt;
        protected BitmapTextNode _symbol_txt;
        #endregion

        #region public properties
        public BitmapTextNode DigitalText => _digital_txt;
        public BitmapTextNode SymbolText => _symbol_txt;
        public ContainerNode SymbolHolder => _symbol_holder;
        #endregion

        public SlotJackpotOverlayUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The activator starts with an empty zero-length action, so it holds an action before
            // the first animation is set.
            _actionActivator = new ActionActivator(Game.FramePulse) { Action = new EmptyIntervalAction(0f) };
            InitializeJackpotControl();
        }

        /// <summary>
        /// Any call before the first value only sets the counter; later calls animate only when the
        /// value changed, and an equal value does nothing.
        /// </summary>
        public void SetJackpotPrizePool(double value)
        {
            if (_currentValue < 0)
            {
                InitializeValue(value);
            }
            else if (_currentValue != value)
            {
                StartJackpotsAnimations(value);
            }
        }

        /// <summary>
        /// Starts the Jackpot animations
        /// </summary>
        private void StartJackpotsAnimations(double value)
        {
            // Ends any running count first, so a new value takes over from an animation still in
            // progress.
            _actionActivator.End();

            var dt = value - _currentValue;
            var previous = _currentValue;
            // For a drop, previous equals the new value, so count becomes 1 and a single shift
            // goes straight to it.
            if (dt < 0)
            {
                previous = value;
            }
            else if (dt > JackpotCountingDelta)
            {
                previous = value - JackpotCountingDelta;
            }
            // For example, old 1000 and new 1050 give count 51 and shifts through 1000 to 1050,
            // while old 1000 and new 5000 start at 4900 and give count 101; _currentValue is
            // updated here, before the animation plays.
            var count = (int)((_currentValue = value) - previous) + 1;

            // The lazy action builds its shift only when each repeat starts, so it reads previous
            // as it stands then, and Done moves previous up by one step for the next repeat.
            var operation = new MultipleFactoredLazyAction(() =>
            {
                return _lineCells.GetShiftAction(previous);
            });
            operation.Done += () =>
            {
                previous += 1;
            };
            _actionActivator.Action = new RepeatInterval(operation, count);
            _actionActivator.Start();
        }

        private void InitializeJackpotControl()
        {
            // Both source text nodes are hidden because only the clones built from symbol_txt
            // inside symbol_holder show the amount.
            DigitalText.Hidden = true;
            SymbolText.Hidden = true;
            _lineCells = GetCountingLine(new CellPropsProvider(), SymbolHolder, SymbolText);
        }



        #region other private methods
        private LineCells GetCountingLine(CellPropsProvider cellPropsProvider, ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Cells are sized from the holder and the sample's bounding rects, so both need their
            // scene sizes before this runs.
            var cells = CloningTextFieldFactory.Clone(sample, counterHolder, JackpotDigitsBufferSize);
            return new JackpotCounterLineCells(counterHolder.BoundingRect.Size(), sample.BoundingRect.Size(), JackpotShiftDuration , cells, cellPropsProvider);
        }

        private void InitializeValue(double value)
        {
            _currentValue = value;
            _lineCells.Initialize(value);
        }

        protected override void OnDeinitialize()
        {
            // The null check covers deinitialization when OnInitialize never created the
            // activator.
            _actionActivator?.Stop();
            base.OnDeinitialize();
        }
        #endregion

        protected override void InitializeComponents()
        {
            _symbol_holder = _sceneObject.FindById<ContainerNode>("symbol_holder");
            _digital_txt = _sceneObject.FindById<BitmapTextNode>("digital_txt");
            _symbol_txt = _sceneObject.FindById<BitmapTextNode>("symbol_txt");
            base.InitializeComponents();
        }
    }
}
