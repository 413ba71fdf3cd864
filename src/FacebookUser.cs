/// <summary>
/// The player or a friend as the Graph API returned them, with the download state of the picture
/// and the score read from the app's scores.
/// </summary>
public class FacebookUser
{
    public string id;
    public string name;
    public string firstName;
    public string lastName;
    public string gender;

    public string pictureUrl;
    public int pictureWidthInPixel;
    public bool pictureIsSilhouette;
    public PictureStatus pictureStatus = PictureStatus.New;
    /// <summary>
    /// File name under persistentDataPath/Facebook once the picture is downloaded.
    /// </summary>
    public string pictureFilename;

    public int score;
}
