/// <summary>
/// Ad callback shapes: a plain event, a failure with a message, and a reward with type and amount.
/// </summary>
public delegate void OGAdDelegate();
public delegate void OGAdDelegateFail(string failStr);
public delegate void OGAdDelegateReward(string type, double amount);
