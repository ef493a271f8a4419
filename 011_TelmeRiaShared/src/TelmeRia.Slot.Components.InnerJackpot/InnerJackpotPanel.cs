/*
 * Keeps per-jackpot prize pools, total bet and multipliers, and writes each amount into a named
 * text node. The amount is prize pool plus total bet times multiplier. All arrays are sized by the
 * jackpot count. SetTotalBet, SetMultipliers and ResetJackpot recompute and set every text at
 * once. SetPrizePools animates only the entries that changed.
 */
using System.Collections.Generic;
using System.Threading;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.InnerJackpot
{
    public class InnerJackpotPanel
    {
        private ContainerNode _scene;

        private const int JACKPOT_DIGIT_ANIMATION_DURATION = 500;

        private long _totalBet;

        private readonly CancellationTokenSource _cancellationTokenSource;

        protected readonly List<string> _jackpotNames;
        protected readonly AbstractTextRendererNode[] _jackpotObjects;

        private readonly long[] _currentPrizePools;
        private readonly long[] _jackpotAmounts;
        private readonly int[] _jackpotMultipliers;
        public int JackpotCount { get; }

        public InnerJackpotPanel(ContainerNode scene, CancellationTokenSource cancellationTokenSource, int jackpotCount, List<string> jackpotNames)
        {
            JackpotCount = jackpotCount;
            _jackpotObjects = new AbstractTextRendererNode[JackpotCount];
            _currentPrizePools = new long[JackpotCount];
            _jackpotAmounts = new long[JackpotCount];
            _jackpotMultipliers = new int[JackpotCount];
            _scene = scene;
            _cancellationTokenSource = cancellationTokenSource;
            _jackpotNames = jackpotNames;
        }

        public virtual void Initialize()
        {
            FillJackpotObjects();
        }

        protected virtual void FillJackpotObjects()
        {
            // The names count must not exceed JackpotCount, or this throws
            // IndexOutOfRangeException. Fewer names leave later entries null, and SetJackpotAmount
            // would then throw.
            for (var i = 0; i < _jackpotNames.Count; i++)
            {
                _jackpotObjects[i] = _scene.BfSearch<AbstractTextRendererNode>(_jackpotNames[i]);
                _jackpotObjects[i].TextRenderer.Text = string.Empty;
            }
        }

        public void SetTotalBet(long totalBet)
        {
            _totalBet = totalBet;
            SetJackpotAmount();
        }

        public void SetPrizePools(long[] prizePools)
        {
            // Ignores updates once the shared cancellation source has been cancelled.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }
            
            for (var i = 0; i < prizePools.Length; i++)
            {
                // Only changed pools are recalculated and animated over 500 ms; unchanged entries
                // keep their current text.
                if (_currentPrizePools[i] != prizePools[i])
                {
                    _currentPrizePools[i] = prizePools[i];
                    _jackpotAmounts[i] = GetJackpotAmount(i);
                    _jackpotObjects[i].AnimateDigitValue( _jackpotAmounts[i], JACKPOT_DIGIT_ANIMATION_DURATION);
                }
            }
        }

        public void ResetJackpot(int jackpotIndex)
        {
            // The amount drops to bet times multiplier, e.g. bet 100 and multiplier 5 show 500.
            _currentPrizePools[jackpotIndex] = 0;
            SetJackpotAmount();
        }

        public void SetMultipliers(int[] multipliers, long totalBet, long[] prizePools)
        {
            _totalBet = totalBet;
            // Both arrays need at least JackpotCount entries; extra entries are ignored.
            for (int i = 0; i < JackpotCount; i++)
            {
                _currentPrizePools[i] = prizePools[i];
                _jackpotMultipliers[i] = multipliers[i];
            }

            SetJackpotAmount();
        }

        private void SetJackpotAmount()
        {
            for (int i = 0; i < JackpotCount; i++)
            {
                _jackpotAmounts[i] = GetJackpotAmount(i);
                _jackpotObjects[i].TextRenderer.Text =_jackpotAmounts[i].ToCommaSeparatedString();
            }
        }

        private long GetJackpotAmount(int i)
        {
            // Example: pool 20,000, total bet 500 and multiplier 10 give 25,000.
            return _currentPrizePools[i] + (_totalBet * _jackpotMultipliers[i]);
        }

        public double GetActualJackpot(int scatterMiniGameType)
        {
            // The argument is used directly as an array index, so it must lie between 0 and
            // JackpotCount - 1.
            return _jackpotAmounts[scatterMiniGameType];
        }
    }
}
