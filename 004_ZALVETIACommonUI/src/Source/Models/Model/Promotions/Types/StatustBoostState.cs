/*
 * Status boost states. None maps to "empty", and the other two map to status_points and
 * status_boost.
 */
using Monosyne.Ext;

namespace ZALVETIA.Common.Model.Promotions.Types
{
    public enum StatustBoostState
    {
        [Value("empty")]
        None,
        
        [Value("status_points")]
        Points,
        
        [Value("status_boost")]
        LevelBoost,
    }
}
