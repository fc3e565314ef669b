/*
 * Mirrors StoreKit download and transaction states; the commented numbers match C#'s default
 * numbering from zero.
 */
using P31SimpleJsonForCS;

public enum StoreKitDownloadState
{
    Waiting /* = 0 */,
    Active /* = 1 */,
    Paused /* = 2 */,
    Finished /* = 3 */,
    Failed /* = 4 */,
    Cancelled /* = 5 */
}

public enum StoreKitTransactionState
{
    Purchasing /* = 0 */,
    Purchased /* = 1 */,
    Failed /* = 2 */,
    Restored /* = 3 */,
    Deferred /* = 4 */
}
