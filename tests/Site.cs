using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
namespace ShoppingCart.Tests
{
    /// <summary>
    /// A browser's view of the site that test.sh started, and SQL on its database.
    /// </summary>
    public static class Site
    {
        public static HttpClient Browser()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        }
        public static HttpClient Admin()
        {
            HttpClient browser = Browser();
            browser.Post("Login/Index", "Email", "admin@example.com", "Password", "admin123");
            return browser;
        }
        public static string Get(this HttpClient browser, string path)
        {
            return browser.GetStringAsync(path).Result;
        }
        public static string Post(this HttpClient browser, string path, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            }
            return browser.Send(path, new FormUrlEncodedContent(form));
        }
        public static string Send(this HttpClient browser, string path, HttpContent content)
        {
            HttpResponseMessage response = browser.PostAsync(path, content).Result;
            return response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }
        /// <summary>
        /// Runs SQL with the values as @p0, @p1, ... and returns its first value (an INSERT gives the new id).
        /// </summary>
        public static int Sql(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection("Server=localhost;Database=ShoppingCart;User=shoppingcart;Password=shoppingcart"))
            {
                connection.Open();
                var command = new MySqlCommand(sql + (sql.StartsWith("INSERT") ? "; SELECT LAST_INSERT_ID()" : ""), connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return Convert.ToInt32(command.ExecuteScalar() ?? 0);
            }
        }
        public static string Unique(string name)
        {
            return name + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
