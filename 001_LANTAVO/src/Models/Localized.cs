/*
 * Holds a title and a description string.
 */
namespace LANTAVO.Models
{
    public class Localized
    {
        public string title { get; set; }
        public string description { get; set; }
    }
}
