/*
 * Up adds a non-nullable integer NumberOfFrames column to DbLaneActivities, and Down drops it
 * along with its values.
 */
namespace MyDatabase.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class NumberOfFrames : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.DbLaneActivities", "NumberOfFrames", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.DbLaneActivities", "NumberOfFrames");
        }
    }
}
