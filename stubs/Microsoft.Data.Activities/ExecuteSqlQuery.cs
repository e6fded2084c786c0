// Stand-in for the ADO.NET activity pack's query activity, which no registry serves: it runs Sql
// through the named ADO.NET provider, makes one RecordType object per row, and hands the list on
// under the name that Result gives.
using System;
using System.Activities;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Windows.Markup;

[assembly: XmlnsDefinition("urn:Microsoft.Data.Activities", "Microsoft.Data.Activities")]

namespace Microsoft.Data.Activities
{
    public class ExecuteSqlQuery : Activity
    {
        public string ProviderName
        { get; set; }
        public string ConnectionString
        { get; set; }
        public string Sql
        { get; set; }
        public string RecordType
        { get; set; }
        public string Result
        { get; set; }

        protected override void Execute(IDictionary<string, object> values)
        {
            Type recordType = Type.GetType(RecordType, true);
            List<object> records = new List<object>();
            using (DbConnection connection = DbProviderFactories.GetFactory(ProviderName).CreateConnection())
            {
                connection.ConnectionString = ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = Sql;
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object record = Activator.CreateInstance(recordType);
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                PropertyInfo property = recordType.GetProperty(reader.GetName(i));
                                if (property != null && !reader.IsDBNull(i))
                                {
                                    property.SetValue(record, Convert.ChangeType(reader.GetValue(i), property.PropertyType), null);
                                }
                            }
                            records.Add(record);
                        }
                    }
                }
            }
            values[Result.Trim('[', ']')] = records;
        }
    }
}
