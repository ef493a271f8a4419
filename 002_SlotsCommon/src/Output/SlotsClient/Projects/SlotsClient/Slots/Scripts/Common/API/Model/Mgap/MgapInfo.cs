/*
 * Recover flag plus a set of transaction ids.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Mgap
{
    public class MgapInfo
    {
        public bool MgapRecover { get; set; }
        
        public HashSet<long> Transactions { get; set; }
        
        /// <summary>
        /// Null or empty Transactions yields false; a set holding one id yields true.
        /// </summary>
        public bool IsEnabled => Transactions?.Count > 0;
    }
}
