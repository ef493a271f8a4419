/*
 * Animates a high-limit room jackpot counter as a row of shifting digit cells. The concrete
 * control only finds its scene nodes. The abstract base hides the sample texts, clones the symbol
 * text into a buffer of cells inside the symbol holder, and drives a LineCells instance through an
 * ActionActivator tied to the game frame pulse. Only SetUltimatePrizePool reacts to values: the
 * first value is shown directly, and each later different value starts a repeated shift animation.
 * The LineCells subclass changes how the row is placed vertically and what height a new position
 * uses.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.ShiftedCounter;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext.Actions;
using Monosyne.Renderers;
using MonosyneSize = Monosyne.Size;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot.HighLimitRoom
{
    [SceneResource("SharedRoomJackpot/HighLimitRoom/jackpot.object")]
    public class HighLimitRoomJackpotCounterControl : HighLimitRoomJackpotCounterControlBase
    {
        protected ContainerNode _any_jackpot_0;
        protected VideoSpriteNode _anim;
        protected ContainerNode _symbol_holder;
        protected BitmapTextNode _digital_txt;
        protected BitmapTextNode _symbol_txt;
        /// <summary>
        /// These overrides give the base class the nodes it hides and clones from.
        /// </summary>
        public override BitmapTextNode DigitalText => _digital_txt;
        public override BitmapTextNode SymbolText => _symbol_txt;
        public override ContainerNode SymbolHolder => _symbol_holder;

        public HighLimitRoomJackpotCounterControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            _any_jackpot_0 = _sceneObject.FindById<ContainerNode>("any_jackpot_0");
            _anim = _sceneObject.FindById<VideoSpriteNode>("anim");
            _symbol_holder = _any_jackpot_0.FindById<ContainerNode>("symbol_holder");
            _digital_txt = _any_jackpot_0.FindById<BitmapTextNode>("digital_txt");
            _symbol_txt = _any_jackpot_0.FindById<BitmapTextNode>("symbol_txt");
            base.InitializeComponents();
        }
    }

    public abstract class HighLimitRoomJackpotCounterControlBase : UiControl, IJackpotLobbyCounterControl
    {
        /// <summary>
        /// Created in OnInitialize with an empty action, so it always holds one; each new count
        /// replaces Action.
        /// </summary>
        private ActionActivator _actionActivator;
        private const int JackpotDigitsBufferSize = 50;
        private const int JackpotShiftDuration = 250;
        private const int JackpotCountingDelta = 100;
        private LineCells _lineCells;
        public abstract BitmapTextNode DigitalText { get; }
        public abstract BitmapTextNode SymbolText { get; }
        public abstract ContainerNode SymbolHolder { get; }

        public AbstractNode SceneNode => this;
        /// <summary>
        /// -1 marks that no value has arrived yet, so the first pool value is set without
        /// animation. A negative pool value keeps it negative, so such values are always set
        /// directly.
        /// </summary>
        private double _currentValue = -1.0;

        protected HighLimitRoomJackpotCounterControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }
        
        /// <summary>
        /// The minor, major, grand and super pool values are ignored; this counter shows only the
        /// ultimate pool.
        /// </summary>
        public void SetMinorPrizePool(double value)
        {
        }

        public void SetMajorPrizePool(double value)
        {
        }

        public void SetGrandPrizePool(double value)
        {
        }

        public void SetSuperPrizePool(double value)
        {
        }

        public void SetUltimatePrizePool(double value)
        {
            if (_currentValue < 0)
            {
                InitializeValue(value);
                return;
            }

            // Exact equality check: an unchanged value starts no animation and leaves any running
            // one alone.
            if (_currentValue == value)
            {
                return;
            }
                
            StartJackpotsAnimations(value);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _actionActivator = new ActionActivator(Game.FramePulse)
            {
                Action = new EmptyIntervalAction(0)
            };
            InitializeJPControl();
        }
        
        private void InitializeJPControl()
        {
            DigitalText.Hidden = true;
            SymbolText.Hidden = true;
            _lineCells = GetCountingLine(new CellPropsProvider(), SymbolHolder, SymbolText);
        }

        private LineCells GetCountingLine(CellPropsProvider cellPropsProvider, ContainerNode counterHolder, BitmapTextNode sample)
        {
            // Makes JackpotDigitsBufferSize clones of the sample text inside the holder. The line
            // cells use them together with the holder and sample sizes and a shift duration of
            // JackpotShiftDuration.
            List<BitmapTextNode> childTexts = CloningTextFieldFactory.Clone(sample, counterHolder, JackpotDigitsBufferSize);
            return new HighLimitRoomJackpotCounterLineCells(counterHolder.BoundingRect.Size(), sample.BoundingRect.Size(), JackpotShiftDuration, childTexts, cellPropsProvider);
        }
        
        private void StartJackpotsAnimations(double value)
        {
            // The running count is ended before the new one is planned.
            _actionActivator.End();
            double delta = value - _currentValue;
            double start = _currentValue;
            // The count starts at most JackpotCountingDelta below the target. From 1000 to 1350, a
            // delta of 350 makes start 1250 and repeatsCount 101. From 1000 to 1050, start stays
            // 1000 and repeatsCount is 51. A drop from 1000 to 900 makes start 900 and
            // repeatsCount 1. A fractional step truncates, so 1000 to 1000.5 gives one repeat.
            if (delta < 0)
            {
                start = value;
            }
            else if (delta > JackpotCountingDelta)
            {
                start = value - JackpotCountingDelta;
            }
            
            _currentValue = value;

            var repeatsCount = (int)(_currentValue - start) + 1;
            // The shift action is built lazily from the current start, and Done adds one to the
            // captured start, so each repeat shifts from the next whole value.
            var shiftAction = new MultipleFactoredLazyAction(() => _lineCells.GetShiftAction(start));
            shiftAction.Done += () => start += 1.0;

            _actionActivator.Action = new RepeatInterval(shiftAction, repeatsCount);
            _actionActivator.Start();
        }

        private void InitializeValue(double value)
        {
            _currentValue = value;
            // No animation: the line cells are set straight to the value.
            _lineCells.Initialize(value);
        }

        protected override void OnDeinitialize()
        {
            // The ?. covers deinitialization without a prior OnInitialize, when the activator was
            // never created.
            _actionActivator?.Stop();
            base.OnDeinitialize();
        }
    }

    public class HighLimitRoomJackpotCounterLineCells : LineCells
    {
        public HighLimitRoomJackpotCounterLineCells(
            MonosyneSize holderSize, 
            MonosyneSize cellSize, 
            int shiftDuration, 
            IEnumerable<AbstractTextRendererNode> availableTexts, 
            CellPropsProvider cellPropsProvider) : 
            base(holderSize, cellSize, shiftDuration, availableTexts, cellPropsProvider)
        {
        }

        protected override void CenterVertically()
        {
            // Sets the row's Y to one fifth of the height left after scaling the cell to the
            // holder width. For example, a holder height of 100, a cell height of 40 and a scale
            // of 1 give (100 - 40) / 5 = 12.
            _activeCells.SetPositionY((_holderSize.Height - _cellSize.Height * _activeCells.GetCellsScale(_holderSize.Width)) / 5.0f);
        }

        protected override int GetNewPositionHeight()
        {
            // Reports the full holder height as the new position height.
            return _holderSize.Height;
        }
    }
}
