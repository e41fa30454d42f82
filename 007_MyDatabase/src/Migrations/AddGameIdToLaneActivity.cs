namespace MyDatabase.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class AddGameIdToLaneActivity : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.DbLaneActivities", "GameId", c => c.Int());
            AddColumn("dbo.DbLaneActivities", "LeagueGameSession", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DbLaneActivities", "LeagueGameSession");
            DropColumn("dbo.DbLaneActivities", "GameId");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202005191047183_AddGameIdToLaneActivity"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AddGameIdToLaneActivity));
    }
}
