/*
 * Shows a masks balance number and can animate it from one value to another. Setting MasksBalance
 * stores the value and writes it as comma-separated text. SetMasksBalanceAnimatedAsync runs a
 * numeric interpolation alongside the animated state's enter action on a fresh ActionActivator,
 * finishes when the interpolation is done, and then writes the exact end value.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using Slots.Common;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;
    using TaskCompletionSource = Slots.Common.TaskCompletionSource;

    [SceneResource("Palace/UiComponents/masksBalanceBar.object", AsyncStates.None)]
    public class PalaceMasksBalanceUiControl : UiControl
    {
        /// <summary>
        /// Backing value for MasksBalance; only the setter changes it, and the setter also updates
        /// the text.
        /// </summary>
        private long _masksBalance;

        protected ControlNode _dim;

        protected ControlNode _masksBalanceStates;

        protected BitmapTextNode _masksAmmountTxt;

        /// <summary>
        /// Every assignment, including each interpolation step, rewrites the label, e.g. 12345
        /// becomes "12,345".
        /// </summary>
        public long MasksBalance
        {
            get => _masksBalance;
            set
            {
                _masksBalance = value;
                _masksAmmountTxt.TextRenderer.Text = value.ToCommaSeparatedString();
            }
        }

        /// <summary>
        /// Exposes the animated state's enter action so other code can play or combine it.
        /// </summary>
        public AbstractIntervalAction MasksBalanceUpdateAnimation =>
            _masksBalanceStates.StateMachine.FindStateById(States.Animated).EnterAction;

        public PalaceMasksBalanceUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Counts the balance from start to end while the animated state's visuals play. The
        /// returned task completes when the interpolation's Done fires.
        /// </summary>
        public async Task SetMasksBalanceAnimatedAsync(long start, long end, CancellationToken token)
        {
            var taskCompletionSource = new TaskCompletionSource();
            var actionActivator = new ActionActivator(Game.FramePulse, null);
            // The duration is taken from the animated state so the number and the visuals last
            // equally long; being linear, the count from 1000 to 2000 passes 1500 halfway through.
            var scoreUpdateAnimation = new InterpolateIntervalAction<long>().WithParameters(
                _masksBalanceStates.GetStateActionDuration(States.Animated),
                start,
                end,
                MathHelper.LinearLongInterpolationDelegate,
                balance => MasksBalance = balance);
            
            // Cancelling the token calls End on the interpolation; the registration is removed
            // when the block exits.
            using (token.Register(scoreUpdateAnimation.End))
            {
                scoreUpdateAnimation.Done += () => taskCompletionSource.TrySetResult();
                var masksUpdateAnimation = _masksBalanceStates.StateMachine.FindStateById(States.Animated).EnterAction;
                // Both actions run in parallel under one activator driven by the game frame pulse.
                actionActivator.Action = new ParallelInterval(new AbstractIntervalAction[] {scoreUpdateAnimation, masksUpdateAnimation});
                actionActivator.Start();

                await taskCompletionSource.Task;
                // Makes sure the label ends on end, whatever value the interpolation last wrote.
                MasksBalance = end;
            }
        }

        /// <summary>
        /// Dim events sent without waiting for a transition.
        /// </summary>
        public void Dim_Default()
        {
            _dim.StateMachine.SendEvent("default");
        }
        
        public void Dim_On()
        {
            _dim.StateMachine.SendEvent("on");
        }
        
        public void Dim_Off()
        {
            _dim.StateMachine.SendEvent("off");
        }
        
        public void Dim_Dimmed()
        {
            _dim.StateMachine.SendEvent("dimmed");
        }


        public void MasksBalanceStates_Static()
        {
            _masksBalanceStates.StateMachine.SendEvent("static");
        }
        
        public void MasksBalanceStates_Animated()
        {
            _masksBalanceStates.StateMachine.SendEvent("animated");
        }

        /// <summary>
        /// The masks text is looked up inside the states node, which is looked up inside dim, so
        /// the order of these lines matters.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>("dim");
            _masksBalanceStates = _dim.FindById<ControlNode>("masksBalanceStates");
            _masksAmmountTxt = _masksBalanceStates.FindById<BitmapTextNode>("masksAmmountTxt");

            base.InitializeComponents();
        }

        public static class States
        {
            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Static = "static";
            public const string Animated = "animated";
        }
    }
}
