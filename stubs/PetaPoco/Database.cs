// Stand-in for PetaPoco's Database (the members the project calls), built over plain ADO.NET (DbProviderFactories).
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace PetaPoco
{
    public class Database
    {
        private readonly string _connectionString;
        private readonly DbProviderFactory _factory;

        public Database(string connectionString, string providerName)
        {
            _connectionString = connectionString;
            _factory = DbProviderFactories.GetFactory(providerName);
        }

        // The one row the query returns, its columns set on the same-named properties (any case); default(T) for no row.
        public T SingleOrDefault<T>(string sql) => Read<T>(sql, true);

        // The first row the query returns, as SingleOrDefault; the other rows are left unread.
        public T FirstOrDefault<T>(string sql) => Read<T>(sql, false);

        private T Read<T>(string sql, bool single)
        {
            using (DbConnection connection = _factory.CreateConnection())
            {
                connection.ConnectionString = _connectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read()) return default(T);
                        T item = Activator.CreateInstance<T>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo property = typeof(T).GetProperty(reader.GetName(i),
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (property == null || !property.CanWrite || reader.IsDBNull(i)) continue;
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            object value = reader.GetValue(i);
                            property.SetValue(item, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
                        }
                        if (single && reader.Read()) throw new InvalidOperationException("Sequence contains more than one element");
                        return item;
                    }
                }
            }
        }
    }
}
