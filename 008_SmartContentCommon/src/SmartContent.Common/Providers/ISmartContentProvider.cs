/*
 * Supplies a list of smart content items built from a dictionary of named parameters, under a
 * string Id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SmartContent.Common.Items;

namespace SmartContent.Common.Providers
{
    public interface ISmartContentProvider
    {
        #region Public Properties

        string Id { get; }
        #endregion

        #region Public Methods

        Task<List<ISmartContentItem>> GetContentAsync(Dictionary<string, object> parameters, CancellationToken token);

        #endregion
    }
}
