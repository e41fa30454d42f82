namespace MyDatabase.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed partial class NumberOfFrames : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(NumberOfFrames));
        
        string IMigrationMetadata.Id
        {
            get { return "202108251435307_NumberOfFrames"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return Resources.GetString("Source"); }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
