/*
 * Holds nullable counters, so a missing count stays null instead of zero.
 */
namespace LANTAVO.Models
{
    public class Statistics
    {
        public int? viewCount { get; set; }
        public int? likeCount { get; set; }
        public int? dislikeCount { get; set; }
        public int? favoriteCount { get; set; }
        public int? commentCount { get; set; }
    }
}
