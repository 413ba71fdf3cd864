using System;
using System.Collections.Generic;

/// <summary>
/// OGFacebook's saved state: the login flags, the player and friends from the last profile
/// request, and the gift requests waiting to be received or answered.
/// </summary>
public class FacebookDb
{
    public int dbSchemaVersion;
    /// <summary>
    /// True only until OGFacebook first loads the db.
    /// </summary>
    public bool isVirginDb = true;

    public bool isAppLoggedIn;
    public bool isGetReadPermission;
    public bool isGetPublishPermission;

    public FacebookUser me = new FacebookUser();
    public List<FacebookUser> friends = new List<FacebookUser>();
    public List<FacebookAppRequest> appRequests = new List<FacebookAppRequest>();

    /// <summary>
    /// Local time of the last successful profile request.
    /// </summary>
    public DateTime lastRequestMeDt;
}
