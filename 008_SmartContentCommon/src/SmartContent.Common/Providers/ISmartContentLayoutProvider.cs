/*
 * Asynchronously builds a smart content layout from a dictionary of named parameters and exposes a
 * Type string.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SmartContent.Common.Layouts;

namespace SmartContent.Common.Providers
{
    public interface ISmartContentLayoutProvider
    {
        #region Public Properties

        string Type { get; }
        #endregion

        #region Public Methods

        Task<ISmartContentLayout> BuildAsync(Dictionary<string, object> parameters, CancellationToken token);

        #endregion
    }
}
