/*
 * Converts milliseconds to whole seconds, half to even (2500 gives 2), never below zero.
 */
using System;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    public static class VideoHelper
    {
        private const int MsInSecond = 1000;

        public static int ConvertMsToSeconds(float ms)
        {
            return Math.Max((int) Math.Round(ms / MsInSecond),0);
        }
    }
}
