/*
 * Disposable promotion tooltip that can be initialized, shown, hidden and updated with a message
 * of any type. It also reports its tooltip type.
 */
using ZALVETIA.Common.Model.Tooltip;
using System;

namespace ZALVETIA.Common.UserInterface.Tooltips.Abstract
{
    public interface IPromotionTooltip : IDisposable
    {
        bool IsShown { get; }

        void Show();

        void Hide();
             
        void Update<TMessageType>(TMessageType message);

        void Initialize();

        PromotionTooltipType TooltipType { get; }
    }
}
