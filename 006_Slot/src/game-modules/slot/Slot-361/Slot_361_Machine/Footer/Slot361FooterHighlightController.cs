/*
 * Creates the footer highlight control, attaches it under the footer's win holder and forwards
 * hide, win and default calls to it. OnDispose detaches and disposes the control.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Footer
{
    public class Slot361FooterHighlightController : ControllerBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly IStageHolder _stageHolder;

        public Slot361FooterHighlightUiControl _node { get; set; }

        public Slot361FooterHighlightController(ISlotUiControlFactory controlFactory, ISpinStopFooter spinStopFooter,
            IStageHolder stageHolder)
        {
            _controlFactory = controlFactory;
            _spinStopFooter = spinStopFooter;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The stage token is read once. If the stage is cancelled during creation, the
                // catch ends setup silently and the node is left unattached.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _node = await _controlFactory.CreateAsync<Slot361FooterHighlightUiControl>(token);
                token.ThrowIfCancellationRequested();
                // A null control is turned into a cancellation, so it takes the same silent exit.
                if (_node == null)
                {
                    throw new OperationCanceledException();
                }

                _spinStopFooter.SlotFooter.WinHolder.AddChild(_node);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// These forwarders assume OnInitializeAsync created the node.
        /// </summary>
        public void Hide()
        {
            _node.Hide();
        }

        public void Win()
        {
            _node.Win();
        }

        public Task WinAsync(CancellationToken token)
        {
            return _node.WinAsync(token);
        }

        public void Default()
        {
            _node.Default();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Skips cleanup when creation never produced a node.
            if (_node == null)
            {
                return;
            }

            _spinStopFooter.SlotFooter.WinHolder.RemoveChild(_node);
            _node.Dispose();
        }
    }
}
