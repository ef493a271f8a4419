/*
 * Describes a bonus widget with its scene, a promotion tooltip, separate express and mega
 * countdowns and a badge it can toggle. Its promotion button raises clicks with a string.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UserInterface.HourlyBonus
{
    public interface ISpecialBonusUiControl : IDisposable
    {
        AbstractNode Scene { get; }
        ControlNode SpecialBonusPromotionTooltip { get; }
        
        event Action<string> PromotionButtonClicked;
        
        void UpdateTooltipText(long interval, bool isEnabledExpressSpecialBonus);
        
        void UpdatePromotionButtonState(string state);
        
        void SetExpressBonusTime(TimeSpan leftTime);
       
        void SetMegaBonusTime(TimeSpan leftTime);
    
        void ShowBadge();
        
        void HideBadge();
    }
}
