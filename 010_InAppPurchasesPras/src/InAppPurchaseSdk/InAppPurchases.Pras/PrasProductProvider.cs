/*
 * Adapts PrasPurchaseService to ProductProvider. Initialize completes at once with true. The
 * product lookup asks the service for the named products and pairs each result with its Sku as the
 * key. The invalidateCache argument is ignored.
 */
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace InAppPurchases.Pras
{
    public class PrasProductProvider : ProductProvider
    {
        private readonly PrasPurchaseService _prasPurchaseService;

        public PrasProductProvider(PrasPurchaseService prasPurchaseService)
        {
            _prasPurchaseService = prasPurchaseService;
        }
        public override Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        protected override async Task<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, Product>>> GetAvailableProductsFromSource(string[] productNames, bool invalidateCache)
        {
            return (await _prasPurchaseService.GetProductsInfo(productNames)).Select(p => new System.Collections.Generic.KeyValuePair<string, Product>(p.Sku, p));
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PrasProductProvider));
    }
}
