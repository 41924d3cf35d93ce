/*
 * Holds a YouTube list entry's id: its kind and video id.
 */
namespace LANTAVO.Models
{
    public class YouTubeApiListId
    {
        public string kind { get; set; }
        public string videoId { get; set; }
    }
}
