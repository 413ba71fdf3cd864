using UnityEngine;

using LitJson;


/// <summary>
/// Only the code and success flag are required. The other fields default to unused, zero
/// redemptions, one reward and "coin".
/// </summary>
public delegate void OGPromotionDel (string promotion_code, bool isSuceess, bool isUsed = false, bool isDifferentSku = false, bool isDisableCode = false, bool isExceed = false, int code_redemption_quantity = 0, bool isExpired = false, string promotion_expiry_date = "" ,int reward_quantity = 1, string reward_currency = "coin");

public interface IOGPromotion {
	void Init ();
	void Redeem (OGPromotionDel onRedeemComplete);
}

/// <summary>
/// Promotion code redemption. Off in this game (OGKey.EnableOGPromotion), so TechMgr only creates
/// it.
/// </summary>
public class OGPromotion : BasePlugin
{
}
