/// <summary>
/// Three picture states with fixed values 0, 1 and 2.
/// </summary>
public enum PictureStatus
{
	New = 0,
	Downloading = 1,
	Available = 2,
}
