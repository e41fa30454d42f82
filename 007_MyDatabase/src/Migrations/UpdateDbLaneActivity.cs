namespace MyDatabase.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class UpdateDbLaneActivity : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.DbBowlers", "DbLaneActivity_Id", c => c.Int());
            AddColumn("dbo.DbLaneActivities", "PracticeTime", c => c.Int(nullable: false));
            AddColumn("dbo.DbLaneActivities", "StrikeMode", c => c.Int(nullable: false));
            CreateIndex("dbo.DbBowlers", "DbLaneActivity_Id");
            AddForeignKey("dbo.DbBowlers", "DbLaneActivity_Id", "dbo.DbLaneActivities", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.DbBowlers", "DbLaneActivity_Id", "dbo.DbLaneActivities");
            DropIndex("dbo.DbBowlers", new[] { "DbLaneActivity_Id" });
            DropColumn("dbo.DbLaneActivities", "StrikeMode");
            DropColumn("dbo.DbLaneActivities", "PracticeTime");
            DropColumn("dbo.DbBowlers", "DbLaneActivity_Id");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202005121131418_UpdateDbLaneActivity"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(UpdateDbLaneActivity));
    }
}
