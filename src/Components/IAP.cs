/*
 * Handles in-app purchases through the cross-platform billing plugin and a local cache of purchase
 * flags. Initilize fills the cache from the game's saved purchase state, and IsPurchased reads
 * only that cache. Purchase and PurchasePack connect, start a purchase, and on a Purchased state
 * update both the cache and the saved state. Every path disconnects in finally. Results are
 * (success, code) pairs: 1 means an unexpected exception, 2 a null purchase, 3 a failed
 * connection, and 4 to 12 billing errors. Initilize must finish first, because the purchase
 * methods write into purchasedTypes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using WaveEngine.Common.Attributes;
using WaveEngine.Framework;
using WaveEngine.Framework.Services;

namespace Last_Move.Components
{
    public class IAP : IAPInterface
    { 
        /// <summary>
        /// Maps a product id to whether it is recorded as bought.
        /// </summary>
        Dictionary<string, bool> purchasedTypes;

        public async Task<bool> Initilize(List<string> types)
        {
            var billing = CrossInAppBilling.Current;            
            try
            {
                // Created before connecting, so IsPurchased returns false instead of throwing even
                // if the connection fails.
                purchasedTypes = new Dictionary<string, bool>();
                var connected = await billing.ConnectAsync();

                if (connected == false)
                    return false;

                    // Dictionary.Add throws on a duplicate id. The catch below swallows it, so the
                    // later ids go missing while the method still returns true.
                    types.ForEach((product) => {
                    purchasedTypes.Add(product, (Game.Current as Game).GameState.IAPurchase.getPurchase(product));
                    });
            }
            catch (Exception ex)
            {
                
            }
            finally
            {
                // Runs after the early return false as well, so the connection is always closed.
                await billing.DisconnectAsync();
            }
            // Also reached after a swallowed exception, so true does not prove the cache was
            // filled.
            return true;
        }

        /// <summary>
        /// An id missing from the cache counts as not purchased.
        /// </summary>
        public bool IsPurchased(string type)
        {
            if (purchasedTypes.TryGetValue(type, out bool purchased))
            {
                return purchased;
            }
            return false;
        }

        public async Task<Tuple<bool, int>> Purchase(string type)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                if (connected == false)
                    return new Tuple<bool, int>(false, 3);

                var purchase = await billing.PurchaseAsync(type, ItemType.InAppPurchase, "apppayload");
                
                if (purchase == null)
                {
                    return new Tuple<bool, int>(false, 2);
                }
                else
                {
                    if(purchase.State == PurchaseState.Purchased)
                    {
                       // Stores the result under the fixed key "premium", whatever the type
                       // argument was.
                       purchasedTypes["premium"] = true;

                       (Game.Current as Game).GameState.IAPurchase.setPurchase("premium", true);
                       (Game.Current as Game).GameState.SaveInGamePurchases();
                    }
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // Errors not listed below keep 4. For example, UserCancelled gives (false, 6) and
                // AlreadyOwned gives (false, 5).
                int result = 4;
                switch (ex.PurchaseError)
                {
                    case PurchaseError.UserCancelled:
                        result = 6;
                        break;
                    case PurchaseError.AlreadyOwned:
                        result = 5;
                        break;
                    case PurchaseError.ItemUnavailable:
                        result = 7;
                        break;
                    case PurchaseError.AppStoreUnavailable:
                        result = 8;
                        break;
                    case PurchaseError.BillingUnavailable:
                        result = 9;
                        break;
                    case PurchaseError.PaymentInvalid:
                        result = 10;
                        break;
                    case PurchaseError.ServiceUnavailable:
                        result = 11;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        result = 12;
                        break;
                    default:
                        break;
                }
                return new Tuple<bool, int>(false, result);
            }
            catch (Exception ex)
            {
                // Any other exception, including one thrown while connecting, gives (false, 1).
                return new Tuple<bool, int>(false, 1);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            // Reached whenever a non-null purchase came back, even if its state was not Purchased.
            return new Tuple<bool, int>(true, 0);
        }
        /// <summary>
        /// Same flow as Purchase, but stores the result under "pack" plus the number, so pack 2 is
        /// saved as "pack2".
        /// </summary>
        public async Task<Tuple<bool, int>> PurchasePack(string type, int pack)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                var connected = await billing.ConnectAsync();
                if (connected == false)
                    return new Tuple<bool, int>(false, 3);

                var purchase = await billing.PurchaseAsync(type, ItemType.InAppPurchase, "apppayload");

                if (purchase == null)
                {
                    return new Tuple<bool, int>(false, 2);
                }
                else
                {
                    if (purchase.State == PurchaseState.Purchased)
                    {
                        purchasedTypes["pack"+pack.ToString()] = true;

                        (Game.Current as Game).GameState.IAPurchase.setPurchase(("pack" + pack.ToString()), true);
                        (Game.Current as Game).GameState.SaveInGamePurchases();

                    }
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // Same error-to-code mapping as Purchase.
                int result = 4;
                switch (ex.PurchaseError)
                {
                    case PurchaseError.UserCancelled:
                        result = 6;
                        break;
                    case PurchaseError.AlreadyOwned:
                        result = 5;
                        break;
                    case PurchaseError.ItemUnavailable:
                        result = 7;
                        break;
                    case PurchaseError.AppStoreUnavailable:
                        result = 8;
                        break;
                    case PurchaseError.BillingUnavailable:
                        result = 9;
                        break;
                    case PurchaseError.PaymentInvalid:
                        result = 10;
                        break;
                    case PurchaseError.ServiceUnavailable:
                        result = 11;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        result = 12;
                        break;
                    default:
                        break;
                }
                return new Tuple<bool, int>(false, result);
            }
            catch (Exception ex)
            {
                return new Tuple<bool, int>(false, 1);
            }
            finally
            {
                await billing.DisconnectAsync();
            }
            // Reached for any non-null purchase, whatever its state.
            return new Tuple<bool, int>(true, 0);
        }
    }
}
