using System.Data.Entity.Infrastructure;
using System.IO;
using System.Xml;
using MyDatabase;
using Xunit;

public class DatabaseTests
{
    // Builds and compiles Db's model against SQL Server's provider manifest with no server, so a
    // mapping fault fails here.
    [Fact]
    public void Db_model_builds_for_sql_server()
    {
        using var db = (Db)new DbContextInfo(typeof(Db), new DbProviderInfo("System.Data.SqlClient", "2008")).CreateInstance();
        EdmxWriter.WriteEdmx(db, XmlWriter.Create(Stream.Null));
    }
}
