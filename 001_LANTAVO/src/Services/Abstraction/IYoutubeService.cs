/*
 * Asynchronous contract for fetching YouTubeItem data: one call takes no arguments, and
 * GetVideoDetailsAsync is overloaded to take several ids and return many items, or one id and
 * return one item.
 */
#region Imports
using System.Collections.Generic;
using System.Threading.Tasks;
using LANTAVO.Models;
#endregion

namespace LANTAVO.Services.Abstraction
{
    public interface IYoutubeService
    {
        Task<IEnumerable<YouTubeItem>> GetChannelData();

        Task<IEnumerable<YouTubeItem>> GetVideoDetailsAsync(IEnumerable<string> videoIds);

        Task<YouTubeItem> GetVideoDetailsAsync(string videoId);
    }
}
