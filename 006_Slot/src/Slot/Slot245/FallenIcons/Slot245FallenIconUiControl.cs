/*
 * Scene control for one fallen icon. Each property setter stores its value and immediately updates
 * the scene: it posts a state event for the frame or the prize artwork, or rewrites the prize
 * text. The shown amount is the prize value times the win multiplier, recomputed whenever either
 * changes. Child nodes are looked up in InitializeComponents, so the setters work only after the
 * control has been initialized.
 */
using System.Threading;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using AbstractNode = Monosyne.Scene.V3.AbstractNode;
using TelmeRia.Shared.Slot.Components.FallenIcons;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    [SlotResource("slot/fallen_icon/scene.object")]
    [NotUniquePerMoment(15)]
    public class Slot245FallenIconUiControl : UiControl, ISlot245FallenIcon
    {
        private bool _isSpecial;
        private int _prizeType;
        private long _prizeValue;
        /// <summary>
        /// Starts at 1, so a prize set before any multiplier is shown unchanged.
        /// </summary>
        private int _winMultiplier = 1;
        private ControlNode _frame;
        private ControlNode _prize;
        private AbstractTextRendererNode _prizeText;
        private readonly CancellationTokenSource _tokenSource = new CancellationTokenSource();

        public bool IsSpecial
        {
            get => _isSpecial;
            set
            {
                _isSpecial = value;
                // Posts show_1 for special icons and show_0 otherwise.
                _frame.PostStateMachineEvent($"show_{(_isSpecial ? 1 : 0)}");
            }
        }

        public int PrizeType
        {
            get => _prizeType;
            set
            {
                _prizeType = value;
                _prize.PostStateMachineEvent($"show_{_prizeType}");
            }
        }

        public long PrizeValue
        {
            get => _prizeValue;
            set
            {
                _prizeValue = value;
                UpdateTotalPrize();
            }
        }

        /// <summary>
        /// For a prize value of 250 and a multiplier of 3 this gives 750.
        /// </summary>
        public long TotalPrizeValue => _prizeValue * WinMultiplier;

        public int WinMultiplier 
        {
            get => _winMultiplier;
            set
            {
                _winMultiplier = value;
                UpdateTotalPrize();
            }
        }
        
        public AbstractNode Node => this;
        public Point CurrentPosition { get; set; }

        public Slot245FallenIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            
            _frame = _sceneObject.FindById<ControlNode>("frame");
            _prize = _sceneObject.FindById<ControlNode>("prize");
            _prizeText = _sceneObject.FindById<AbstractTextRendererNode>("coin_txt");
        }

        private void UpdateTotalPrize()
        {
            _prizeText.TextRenderer.Text = TotalPrizeValue.ToShortenedStringEx();
        }

        public void CollectPrize()
        {
            // Only resets the prize artwork to its default state; the stored values and the text
            // are left as they are.
            _prize.PostStateMachineEvent("default");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelled only on explicit disposal, before the base control is disposed.
                _tokenSource.Cancel();
            }
            
            base.Dispose(disposing);
        }
    }
}
