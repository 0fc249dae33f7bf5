using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Configuration;
namespace ShoppingCart.BAL
{
    /// <summary>
    /// Runs SQL on the ShoppingCart database; each public property of args is a parameter @Name.
    /// </summary>
    internal static class DataAccess
    {
        private static MySqlCommand Command(string sql, object args)
        {
            var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ShoppingCart"].ConnectionString);
            connection.Open();
            var command = new MySqlCommand(sql, connection);
            foreach (var property in args.GetType().GetProperties())
            {
                command.Parameters.AddWithValue("@" + property.Name, property.GetValue(args));
            }
            return command;
        }
        public static int Execute(string sql, object args)
        {
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }
        public static int Scalar(string sql, object args)
        {
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            {
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
        public static List<T> Query<T>(string sql, object args) where T : new()
        {
            var list = new List<T>();
            using (MySqlCommand command = Command(sql, args))
            using (command.Connection)
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        if (!reader.IsDBNull(i))
                        {
                            var property = typeof(T).GetProperty(reader.GetName(i));
                            property.SetValue(item, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                        }
                    }
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
