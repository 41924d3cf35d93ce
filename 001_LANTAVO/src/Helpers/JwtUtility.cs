using System;
using System.Text;
using Newtonsoft.Json.Linq;

namespace LANTAVO.Helpers
{
    public static class JwtUtility
    {
        /// <summary>
        /// The "exp" claim (seconds since 1970, UTC) of a JWT; null when the token cannot be read
        /// or has no such claim.
        /// </summary>
        public static DateTimeOffset? GetTokenExpiration(string token)
        {
            try
            {
                var payload = token.Split('.')[1].Replace('-', '+').Replace('_', '/');
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                var exp = claims["exp"];
                if (exp == null)
                {
                    return null;
                }
                return DateTimeOffset.FromUnixTimeSeconds(exp.Value<long>());
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
