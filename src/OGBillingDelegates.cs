/// <summary>
/// Billing callbacks: a failure gets an error, a success the product ID, a restore a success flag.
/// </summary>
public delegate void OGBillingPurchaseFailedDelegate(string error);
public delegate void OGBillingPurchaseSucceedDelegate(string productId);
public delegate void OGBillingRestoreCompletedDelegate(bool isSucceed);
