/*
 * Settles a scatter pay by asking the server for its possible wins and adding them to the spin's
 * collapsing win. It also copies the server's proceed-evaluation flag onto the spin result, which
 * the scatter component later writes into the stop state's response.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Components.ProgressPanel;
using TelmeRia.Slot.Extensions;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot112.ScatterPay
{
    internal class Slot112ScatterPay : ProgressBonus
    {
        /// <summary>
        /// Stays the default token until InitializeData runs; a default token is never cancelled.
        /// </summary>
        private CancellationToken _cancellationToken;

        public Slot112ScatterPay(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public override void InitializeData(MachineEnvironment machineEnvironment)
        {
            base.InitializeData(machineEnvironment);

            _cancellationToken = machineEnvironment.CancellationTokenSource.Token;
        }

        public override async Task<ProgressBonusResult> Run(SpinResult spinResult)
        {
            // When cancelled before the request, Run returns a win of 0 without contacting the
            // server.
            if (_cancellationToken.IsCancellationRequested)
            {
                return new ProgressBonusResult { Win = 0 };
            }

            ScatterResponse response = await MiniGameRequestor.SendScatterRequestAsync();

            // When cancelled during the request, Run throws, and the spin result stays untouched.
            _cancellationToken.ThrowIfCancellationRequested();

            if (response == null)
            {
                // A null response keeps the existing collapsing win and leaves proceedEvaluation
                // as it was.
                return new ProgressBonusResult { Win = spinResult.collapsingWinAmount };
            }

            long win = spinResult.collapsingWinAmount;
            // For example, collapsingWinAmount 100 with PossibleWins [20, 30] gives win 150.
            response.PossibleWins.ForEach(x => win += x);
            // spinResult is changed in place; the scatter component reads proceedEvaluation from
            // it afterwards.
            spinResult.proceedEvaluation = response.ProceedEvaluation;
            spinResult.collapsingWinAmount = win;

            return new ProgressBonusResult { Win = win };
        }
    }
}
