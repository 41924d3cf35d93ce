namespace LANTAVO.Models
{
    /// <summary>
    /// Named by the YouTube service contract; no member of it is read yet.
    /// </summary>
    public class YouTubeApiDetailsItem
    {
    }
}
