/// <summary>
/// Parameterless callback for datastore events.
/// </summary>
public delegate void OGDatastoreDelegate();
