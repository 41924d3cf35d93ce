/*
 * Holds an authentication result read by Json.NET: user id, role, token and the token's
 * expiration, each mapped to a camelCase JSON key.
 */
using Newtonsoft.Json;

namespace LANTAVO.Models.DataObjects
{
    public class Authentification
    {
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }

        [JsonProperty(PropertyName = "tokenExpiration")]
        public long TokenExpiration { get; set; }
    }
}
