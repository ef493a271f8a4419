/*
 * Finds vertical stacks of sticky icons inside the configured reel and line area that have at
 * least one cell on a win line of the current spin. A stack is a run of consecutive lines on one
 * reel that the sticky holder reports as occupied. One expanded item is yielded per stack, with
 * its top position, the top icon id and the stack size. Results are lazy, so the holder and the
 * response are read during enumeration.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot280.Frame;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons
{
    public class Slot290StickyIconsWinLinesCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290StickyIconConfig _stickyIconConfig;
        private readonly Slot290StickyIconsHolder _iconsHolder;

        public Slot290StickyIconsWinLinesCalculator(IResponseProvider<SpinResponse> responseProvider,
                                                    Slot290StickyIconsHolder iconsHolder,
                                                    Slot290StickyIconConfig stickyIconConfig)
        {
            _responseProvider = responseProvider;
            _iconsHolder = iconsHolder;
            _stickyIconConfig = stickyIconConfig;
        }

        public IEnumerable<Slot280PositionedItemInfo> GetExpandedStickyIcons()
        {
            // Both area bounds are inclusive.
            for (int reel = _stickyIconConfig.ReelsArea.Min; reel <= _stickyIconConfig.ReelsArea.Max; reel++)
            {
                for (int line = _stickyIconConfig.LinesArea.Min; line <= _stickyIconConfig.LinesArea.Max; line++)
                {
                    if (IsStackAndInWinLines(reel, line))
                    {
                        yield return new Slot280PositionedItemInfo
                        {
                            ItemId = GetIconId(reel, line),
                            Position = new Point(reel, line),
                            Size = GetIconSize(new Point(reel, line))
                        };

                        line = GetEndLineOfStack(reel, line);
                    }
                }
            }
        }

        private bool IsStackAndInWinLines(int reel, int line)
        {
            return IsStickable(reel, line) && AnyFromStackInWinLines(reel, line);
        }

        /// <summary>
        /// Walks down from the given line while cells stay occupied and returns true if any of
        /// those cells is on a win line. It does not stop at the first hit.
        /// </summary>
        private bool AnyFromStackInWinLines(int reel, int line)
        {
            bool isInWinLines = false;
            for (; line <= _stickyIconConfig.LinesArea.Max; line++)
            {
                if (!IsStickable(reel, line))
                {
                    break;
                }

                isInWinLines |= IsInWinLines(reel, line);
            }

            return isInWinLines;
        }

        /// <summary>
        /// Returns the last occupied line of the stack that starts at line. If the stack reaches
        /// LinesArea.Max, the returned value is Max + 1, which still ends the caller's line loop.
        /// </summary>
        private int GetEndLineOfStack(int reel, int line)
        {
            for (; line <= _stickyIconConfig.LinesArea.Max; line++)
            {
                if (!IsStickable(reel, line))
                {
                    return --line;
                }
            }

            return line;
        }

        private Size GetIconSize(Point point)
        {
            int height = point.Y;
            Size size = _iconsHolder.GetSize(point);
            for (; height <= _stickyIconConfig.LinesArea.Max; height++)
            {
                if (!IsStickable(point.X, height))
                {
                    break;
                }
            }

            return new Size(size.Width, System.Math.Max(height - point.Y, size.Height));
        }

        private bool IsStickable(int reel, int line)
        {
            return _iconsHolder.IsExist(new Point(reel, line));
        }

        private bool IsInWinLines(int reel, int line)
        {
            return _responseProvider.Current.IsInWinLines(reel, line);
        }

        private int GetIconId(int reel, int line)
        {
            return _responseProvider.Current.ViewReels[reel][line];
        }
    }
}
