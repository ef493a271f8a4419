/*
 * Builds closed outline polylines around groups of bound icons taken from a spin result, then
 * shows them on the reels with a sound. InitLine reads the groups from the "BOUND_ICONS" feature
 * through FindLockedIcons. For each group, GetDirectionList walks the group's border corner by
 * corner, and InitLine turns each change of direction into a polyline point. Initialize must run
 * first, because it creates the scene object and reads the line width, reel config and sound node.
 * DrawLine and ClearLine then show or remove the outlines that InitLine stored in _lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Graphics.Primitives;
using Monosyne.Polyline;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot155
{
    internal class Slot155LineBorderComponent : SlotComponent
    {
        private const string LineImagePath = "slot/rosesBorder.png";

        /// <summary>
        /// Opaque white, given to every ColoringLine built here.
        /// </summary>
        private readonly Color _color = new Color(255, 255, 255, 255);
        /// <summary>
        /// One entry per bound-icon group, refilled by InitLine and emptied by ClearLine.
        /// </summary>
        private readonly List<ColoringLine> _lines = new List<ColoringLine>();

        /// <summary>
        /// Width of the "line_width" node's bounding rect. It sets the stroke width and the
        /// horizontal shift in PositionInReels.
        /// </summary>
        private float _lineWidth;
        private Polyline _polyline;
        private IReelsConfig _reelConfig;
        private ControlNode _drawLineSound;
        private LinesSceneObject _linesSceneObject;

        public override void Initialize()
        {
            _linesSceneObject = new LinesSceneObject(MachineEnvironment.Game);
            if (!string.IsNullOrEmpty(LineImagePath))
            {
                _linesSceneObject.Texture = MachineEnvironment.ResourceFactory.Load<Texture2D>(LineImagePath);
            }
            _linesSceneObject.Initialize();
            MachineEnvironment.SlotScene.FindById<ContainerNode>("border_holder").AddChild(_linesSceneObject);
            _lineWidth = MachineEnvironment.SlotScene.FindById<ControlNode>("line_width").BoundingRect.Width;
            _reelConfig = MachineEnvironment.ReelConfig;
            _drawLineSound = MachineEnvironment.SlotScene.FindById<ControlNode>("rose_framing_snd");
        }

        /// <summary>
        /// Turns each group from FindLockedIcons into one closed ColoringLine. Points sit on cell
        /// corners: grid corner (reel, line) is the top-left corner of that cell.
        /// </summary>
        public void InitLine(SpinResult spinResult)
        {
            // Cleared first so that a spin without the feature leaves no outlines from an earlier
            // spin.
            _lines.Clear();
            List<List<IconIndex>> jackIndexes = FindLockedIcons(spinResult);
            if (jackIndexes == null)
                return;

            for (int i = 0; i < jackIndexes.Count; i++)
            {
                // GroupBy keeps source order, so start is the group's first listed icon. An empty
                // group makes First throw.
                var indexes = jackIndexes[i].GroupBy(x => x.Line);
                List<PolylinePoint> points = new List<PolylinePoint>();

                IconIndex start = indexes.First().First();
                points.Add(new PolylinePoint(PositionInReels(start.Reel, start.Line)));
                List<LineDirection> directions = GetDirectionList(start, jackIndexes[i]);

                // Offsets of the walking corner from the start corner.
                int reel = 0, line = 0;
                LineDirection previous = LineDirection.Right;
                foreach (var direction in directions)
                {
                    // Only changes of direction add a point, so straight runs collapse. For a
                    // single cell at (1,0), the directions R,D,L,U give the points
                    // (1,0),(2,0),(2,1),(1,1) and then (1,0) again.
                    if (previous != direction)
                    {
                        points.Add(new PolylinePoint(PositionInReels(start.Reel + reel, start.Line + line)));
                        previous = direction;
                    }
                    switch (direction)
                    {
                        case LineDirection.Right:
                            reel++;
                            break;
                        case LineDirection.Down:
                            line++;
                            break;
                        case LineDirection.Left:
                            reel--;
                            break;
                        case LineDirection.Up:
                            line--;
                            break;
                    }
                }
                // Ends back at the start corner, in addition to the Polyline's closed flag.
                points.Add(new PolylinePoint(PositionInReels(start.Reel, start.Line)));
                // Overwritten for each group, so afterwards it holds only the last group's
                // polyline.
                _polyline = new Polyline(_lineWidth, true, points.ToArray());
                _lines.Add(new ColoringLine(_color, _polyline));
            }
        }

        /// <summary>
        /// Traces the group's border clockwise on screen, with y growing downward, keeping the
        /// group on the right of travel. At each corner it tries, in order, turning right, going
        /// straight and turning left. It returns once the corner coordinates come back to the
        /// start.
        /// </summary>
        private List<LineDirection> GetDirectionList(IconIndex current, List<IconIndex> allList)
        {
            List<LineDirection> directions = new List<LineDirection>();
            int startLine = current.Line;
            int startReel = current.Reel;
            int bufLine = startLine;
            int bufReel = startReel;

            // The first step is always Right, along the top edge of the start icon.
            directions.Add(LineDirection.Right);
            bufReel++;
            do
            {
                switch (GetLastDirection(directions))
                {
                    // Heading right: an icon above-right of the corner turns Up, an icon
                    // below-right continues Right, and otherwise the walk turns Down.
                    case LineDirection.Right:
                        if (!TryFindUp(allList, directions, bufReel, ref bufLine, true))
                            if (!TryFindRight(allList, directions, bufLine, ref bufReel))
                            {
                                directions.Add(LineDirection.Down);
                                bufLine++;
                            }

                        break;
                    // Heading down: an icon below-right turns Right, an icon below-left continues
                    // Down, and otherwise the walk turns Left.
                    case LineDirection.Down:
                        if (!TryFindRight(allList, directions, bufLine, ref bufReel))
                            if (!TryFindDown(allList, directions, bufReel, ref bufLine, false))
                            {
                                directions.Add(LineDirection.Left);
                                bufReel--;
                            }

                        break;
                    // Heading left: an icon below-left turns Down, an icon above-left continues
                    // Left, and otherwise the walk turns Up.
                    case LineDirection.Left:
                        if (!TryFindDown(allList, directions, bufReel, ref bufLine, false))
                            if (!TryFindLeft(allList, directions, bufLine, ref bufReel, false))
                            {
                                directions.Add(LineDirection.Up);
                                bufLine--;
                            }

                        break;
                    // Heading up: an icon above-left turns Left, an icon above-right continues Up,
                    // and otherwise the walk turns Right.
                    default:
                        if (!TryFindLeft(allList, directions, bufLine, ref bufReel, false))
                            if (!TryFindUp(allList, directions, bufReel, ref bufLine))
                            {
                                directions.Add(LineDirection.Right);
                                bufReel++;
                            }

                        break;
                }
            } while (bufLine != startLine || bufReel != startReel);

            return directions;
        }

        private LineDirection GetLastDirection(List<LineDirection> directions)
            => directions.Last();

        /// <summary>
        /// Looks for an icon in the cell (bufReel, bufLine), the cell below-right of the corner. On
        /// a match it records Right and advances bufReel.
        /// </summary>
        private bool TryFindRight(List<IconIndex> allList, List<LineDirection> directions, int bufLine, ref int bufReel)
        {
            bool finded = false;
            for (int j = 0; j < allList.Count; j++)
                if (allList[j].Line == bufLine && allList[j].Reel == bufReel)
                {
                    finded = true;
                    bufReel++;
                    directions.Add(LineDirection.Right);
                    break;
                }

            return finded;
        }

        /// <summary>
        /// With originalPoint false it tests the cell (bufReel-1, bufLine-1), above-left of the
        /// corner. At reel 0 it returns false without searching.
        /// </summary>
        private bool TryFindLeft(List<IconIndex> allList, List<LineDirection> directions, int bufLine, ref int bufReel,
            bool originalPoint = true)
        {
            bool finded = false;
            if (bufReel == 0)
                return finded;

            int tmpLine = bufLine;
            int tmpReel = bufReel;
            if (!originalPoint)
                tmpLine--;

            for (int j = 0; j < allList.Count; j++)
                if (allList[j].Line == tmpLine && allList[j].Reel == tmpReel - 1)
                {
                    finded = true;
                    bufReel--;
                    directions.Add(LineDirection.Left);
                    break;
                }

            return finded;
        }

        /// <summary>
        /// With originalPoint false it tests the cell (bufReel-1, bufLine), below-left of the
        /// corner. A reel equal to ReelCount is pulled back by one.
        /// </summary>
        private bool TryFindDown(List<IconIndex> allList, List<LineDirection> directions, int bufReel, ref int bufLine,
            bool originalPoint = true)
        {
            bool finded = false;
            int tmpLine = bufLine;
            int tmpReel = bufReel;
            if (!originalPoint)
                tmpReel--;

            if (tmpReel == _reelConfig.ReelCount)
                tmpReel--;

            for (int j = 0; j < allList.Count; j++)
                if (allList[j].Line == tmpLine && allList[j].Reel == tmpReel)
                {
                    finded = true;
                    bufLine++;
                    directions.Add(LineDirection.Down);
                    break;
                }

            return finded;
        }

        private bool TryFindUp(List<IconIndex> allList, List<LineDirection> directions, int bufReel, ref int bufLine, bool originalPoint = true)
        {
            bool finded = false;
            if ((bufLine - 1) < 0)
                return finded;

            int tmpLine = bufLine;
            int tmpReel = bufReel;
            if (!originalPoint)
            {
                tmpLine -= 1;
                tmpReel -= 1;
            }

            for (int j = 0; j < allList.Count; j++)
                if (allList[j].Line == bufLine - 1 && allList[j].Reel == tmpReel)
                {
                    finded = true;
                    bufLine--;
                    directions.Add(LineDirection.Up);
                    break;
                }

            return finded;
        }

        /// <summary>
        /// Returns one list per feature value, or null when the spin has no "BOUND_ICONS" feature
        /// or that feature has no values.
        /// </summary>
        public List<List<IconIndex>> FindLockedIcons(SpinResult spinResult)
        {
            List<List<IconIndex>> allList = new List<List<IconIndex>>();

            int reelLenght = spinResult.viewReels[0].Count;
            var jackpotFeature = spinResult.features.Find(lst => lst.triggerType == "BOUND_ICONS");
            List<object> values = jackpotFeature?.values;
            if (values == null)
                return null;

            for (int i = 0; i < values.Count; i++)
            {
                allList.Add(new List<IconIndex>());
                // Each value must enumerate ints; Cast<int> throws on other element types.
                var tmpList = ((IEnumerable)values[i]).Cast<int>().ToList();
                for (int j = 0; tmpList != null && j < tmpList.Count; j++)
                {
                    int reel = tmpList[j] % reelLenght;
                    int line = tmpList[j] / reelLenght;

                    int id = spinResult.viewReels[line][reel];

                    // Jackpot sticky ids are stored as the first rose sticky id.
                    if (Slot155Helper.JackpotStickyIconsIds.Contains(id))
                        id = Slot155Helper.RoseStickyIconsIds.First();

                    allList[i].Add(new IconIndex(reel, line, id));
                }
            }

            return allList;
        }

        /// <summary>
        /// Does nothing when InitLine produced no outlines. Each call appends the stored lines
        /// again.
        /// </summary>
        public void DrawLine()
        {
            if (!_lines.Any())
                return;

            // "default" resets the sound node before "play" starts it.
            _drawLineSound.PostStateMachineEvent("default");
            _drawLineSound.PostStateMachineEvent("play");

            _linesSceneObject.DrawableLines.AddRange(_lines);
        }

        public void ClearLine()
        {
            _linesSceneObject.DrawableLines.Clear();
            _lines.Clear();
        }

        /// <summary>
        /// Maps a grid corner to reel-space coordinates. For example, with a 200x180 symbol and a
        /// 20 line width, (2,1) gives (385,180).
        /// </summary>
        private Vector2D PositionInReels(int reelIndex, int lineIndex)
        {
            return new Vector2D((_reelConfig.SymbolSize.X * reelIndex) - (_lineWidth * 0.75f),
            _reelConfig.SymbolSize.Y * lineIndex);
        }
    }
}
