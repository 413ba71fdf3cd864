/// <summary>
/// A gift app request sent to the player: actionType is "send" (a gift to receive) or "askfor"
/// (a friend asking for one).
/// </summary>
public class FacebookAppRequest
{
    public string id;
    public string data;
    public string actionType;
    public string fromUserId;
    public string fromUserName;
    public string objectId;
    public string objectTitle;
    /// <summary>
    /// Set once its delete call is sent; such requests leave the list on the next refresh.
    /// </summary>
    public bool isWaitForDelete;
}
