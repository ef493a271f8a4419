/*
 * Drives reel nudges toward a winning tape. NugdeReel writes the incoming tape symbols into the
 * rows beyond the reel's leading edge, records them with the dynamic icon enumerator and then
 * hands control to the base nudge. Update later turns each shifted entity's nudge calculation info
 * into a constant-speed interpolation, a row-snapped final position and a final enumeration index.
 * It also registers win indices for non-negative rows.
 */
using System.Collections.Generic;
using TelmeRia.Core.Nudging;
using TelmeRia.Slot.Slot.Slot221;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.EntityTools;
using ReelsEngine.Nudging;

namespace TelmeRia.Slot.Slot.Slot290.Engine.System
{
    public class Slot290NudgeReelSystem : NudgeReelSystem
    {
        private readonly IDynamicNudgingIconEnumerator _nudgingIconEnumerator;
        private readonly IEntityCache _entityCache;

        public Slot290NudgeReelSystem(Monosyne.Entities.Engine engine, IDynamicNudgingIconEnumerator enumerator, IReelsConfig config, IEntityCache cache, EntityComponentCollection components) : base(engine, enumerator, config, components)
        {
            _nudgingIconEnumerator = enumerator;
            _entityCache = cache;
        }

        public override void Update(GameTime time)
        {
            Entity[] shifted = Shifted.Array;
            if (shifted.Length > 0)
            {
                for (int i = 0; i < shifted.Length; i++)
                {
                    Entity entity = shifted[i];
                    NudgeCalculationInfo info = entity.Get(Components.NudgeCalculationInfo);
                    float velocity = info.Velocity.Y;
                    Vector2D position = entity.Get(Components.Position);
                    int sign = global::System.Math.Sign(velocity);

                    // This is the time to travel EnumerationOffset symbol heights at the current
                    // speed. For example, height 100, offset 3 and velocity -600 give 300 / 600 =
                    // 0.5.
                    float calculationTime = global::System.Math.Abs(new Vector2D(0.0f, sign * SymbolHeight * info.EnumerationOffset).Y / velocity);

                    // The start and finish velocities are equal, so the interpolation holds the
                    // speed constant over that time.
                    var startVelocity = new Vector2D(0.0f, velocity);
                    var finishVelocity = new Vector2D(0.0f, velocity);
                    VelocityInterpolation braking = new VelocityInterpolation().
                                                    WithParameters(calculationTime, startVelocity, finishVelocity, Vector2D.LinearInterpolationDelegate).
                                                    WithTimeFunction(MathHelper.LinearFloatInterpolationDelegate);

                    // Snaps Y to the nearest row, so Y 203 with height 100 gives row 2.
                    int positionInReel = (int)global::System.Math.Round(position.Y / SymbolHeight);
                    uint enumerationIndex = entity.Get<uint>(Components.EnumerationIndex) + (uint)(info.EnumerationOffset * sign);

                    // Rows above the reel (negative positions) get no win-index mapping, but they
                    // still receive the final components below.
                    if(positionInReel >= 0)
                        Enumerator.SetMappedWinIndex(entity.Get<int>(Components.ReelIndex), positionInReel, enumerationIndex);

                    entity.Add(Components.PositionInReel, positionInReel);
                    entity.Add(Components.CalculationReady, true);
                    entity.Add(Components.BrakingInterpolate, braking);
                    entity.Add(Components.FinalPosition, new Vector2D(position.X, positionInReel * SymbolHeight));
                    entity.Add(Components.FinalEnumerationIndex, enumerationIndex);

                    entity.Remove(Components.NudgeCalculationInfo);
                }
            }
        }

        public override void NugdeReel(int reel, uint offset, IList<int> winTape, Vector2D velocity)
        {
            int sign = global::System.Math.Sign(velocity.Y);
            int signInv = sign * -1;
            // The leading row is the last line when moving with negative velocity and row 0
            // otherwise. Its entity supplies the starting enumeration index.
            int numberReel = sign < 0f ? Config.LineCount - 1 : 0;
            uint startEnumerationIndex = _entityCache[reel, numberReel].Get<uint>(Components.EnumerationIndex);
            for (int i = 1; i <= offset; i++)
            {
                // With a positive sign and offset 3, j runs -1, -2, -3 off the top of the reel
                // while k reads the tape backwards as 2, 1, 0. With a negative sign and 3 lines, j
                // runs 3, 4, 5 and k runs 0, 1, 2.
                int j = (numberReel + i) * signInv;
                int k = (int)(j + offset * sign);
                int symbol = winTape[k];

                // Only positive-direction nudges repaint cached entities; negative ones only
                // record the mapping.
                if (sign > 0 && _entityCache.TryGet(reel, j, out var entity))
                {
                    entity.Set(Components.DrawableIndex, symbol);
                }

                var rrr = (long)startEnumerationIndex + (i * sign);
                _nudgingIconEnumerator.MapNudgedWinIndex(reel, (uint)rrr, symbol);
            }

            // The base nudge runs only after every tape symbol for this reel has been mapped.
            base.NugdeReel(reel, offset, winTape, velocity);
        }
    }
}
