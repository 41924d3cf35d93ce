/*
 * Holds the root of a YouTube API details response: kind, etag and items.
 */
using System.Collections.Generic;

namespace LANTAVO.Models
{
    public class YouTubeApiDetailsRoot
    {
        public string kind { get; set; }
        public string etag { get; set; }
        public List<YouTubeApiDetailsItem> items { get; set; }
    }
}
