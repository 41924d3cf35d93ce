// Stand-in for LANTAVO's mobile service (its server cannot be had here): tables are JSON files in a
// folder, and the "auth" and "forgotpassword" APIs are plain stand-ins on the same folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    /// <summary>
    /// The table of a type is the file "TypeName.json" (a JSON array of rows) in the data folder:
    /// LANTAVO_BACKEND_DIR, else the SampleData folder beside the program. Every change is written
    /// at once. All file access goes through one lock.
    /// </summary>
    internal static class LocalBackend
    {
        private static readonly object gate = new object();

        public static string DataDirectory
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("LANTAVO_BACKEND_DIR");
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppContext.BaseDirectory, "SampleData") : folder;
            }
        }

        /// <summary>
        /// The rows of a table, without those marked deleted.
        /// </summary>
        public static List<JObject> ReadRows(string table)
        {
            lock (gate)
            {
                return Load(table).Cast<JObject>().Where(row => (bool?)row["deleted"] != true).ToList();
            }
        }

        /// <summary>
        /// Stores a new row with an id (a new Guid when it has none), dates and version; returns it.
        /// </summary>
        public static JObject Insert(string table, JObject row)
        {
            lock (gate)
            {
                JArray rows = Load(table);
                if (string.IsNullOrEmpty((string)row["id"]))
                {
                    row["id"] = Guid.NewGuid().ToString();
                }
                row["createdAt"] = DateTimeOffset.UtcNow;
                row["updatedAt"] = DateTimeOffset.UtcNow;
                row["version"] = "1";
                row["deleted"] = false;
                rows.Add(row);
                Save(table, rows);
                return row;
            }
        }

        /// <summary>
        /// Replaces the stored row that has the same id, keeping its createdAt; returns it.
        /// </summary>
        public static JObject Update(string table, JObject row)
        {
            lock (gate)
            {
                JArray rows = Load(table);
                JToken stored = Find(rows, (string)row["id"]);
                row["createdAt"] = stored["createdAt"];
                row["updatedAt"] = DateTimeOffset.UtcNow;
                row["version"] = (int.Parse((string)stored["version"]) + 1).ToString();
                stored.Replace(row);
                Save(table, rows);
                return row;
            }
        }

        public static void Delete(string table, string id)
        {
            lock (gate)
            {
                JArray rows = Load(table);
                Find(rows, id).Remove();
                Save(table, rows);
            }
        }

        /// <summary>
        /// "auth": {email, password} gives {userId, role, token, tokenExpiration} for a known pair;
        /// "forgotpassword": {email} records the request and gives {sent: true}.
        /// </summary>
        public static JToken InvokeApi(string apiName, JToken body)
        {
            lock (gate)
            {
                if (apiName == "auth")
                {
                    return SignIn((string)body["email"], (string)body["password"]);
                }
                if (apiName == "forgotpassword")
                {
                    JArray resets = Load("passwordResets");
                    resets.Add(new JObject { ["email"] = body["email"], ["requestedAt"] = DateTimeOffset.UtcNow });
                    Save("passwordResets", resets);
                    return new JObject { ["sent"] = true };
                }
                throw new MobileServiceInvalidOperationException("Unknown API: " + apiName);
            }
        }

        /// <summary>
        /// The token is an unsigned JWT whose "exp" claim (unix seconds) is a day ahead.
        /// </summary>
        private static JObject SignIn(string email, string password)
        {
            JToken account = Load("accounts").FirstOrDefault(a =>
                string.Equals((string)a["email"], email, StringComparison.OrdinalIgnoreCase)
                && (string)a["password"] == password);
            if (account == null)
            {
                throw new MobileServiceInvalidOperationException("Invalid credentials");
            }

            long expiration = DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds();
            var header = new JObject { ["alg"] = "none", ["typ"] = "JWT" };
            var payload = new JObject { ["sub"] = account["userId"], ["exp"] = expiration };
            return new JObject
            {
                ["userId"] = account["userId"],
                ["role"] = account["role"],
                ["token"] = Base64Url(header) + "." + Base64Url(payload) + ".",
                ["tokenExpiration"] = expiration
            };
        }

        private static string Base64Url(JObject part)
        {
            string text = Convert.ToBase64String(Encoding.UTF8.GetBytes(part.ToString(Formatting.None)));
            return text.TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static JToken Find(JArray rows, string id)
        {
            JToken row = rows.FirstOrDefault(r => (string)r["id"] == id);
            if (row == null)
            {
                throw new MobileServiceInvalidOperationException("The item does not exist.");
            }
            return row;
        }

        /// <summary>
        /// Dates stay strings here; the models' property types decide how they are read.
        /// </summary>
        private static JArray Load(string name)
        {
            string path = Path.Combine(DataDirectory, name + ".json");
            if (!File.Exists(path))
            {
                return new JArray();
            }
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(path))))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return JArray.Load(reader);
            }
        }

        private static void Save(string name, JArray rows)
        {
            Directory.CreateDirectory(DataDirectory);
            File.WriteAllText(Path.Combine(DataDirectory, name + ".json"), rows.ToString(Formatting.Indented));
        }
    }
}
