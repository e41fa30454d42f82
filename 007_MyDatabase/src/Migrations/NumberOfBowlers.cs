/*
 * Replaces each bowler's link to a lane activity with a NumberOfBowler count on DbLaneActivities.
 * Down brings back the nullable link column, its index and its foreign key.
 */
namespace MyDatabase.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class NumberOfBowlers : DbMigration
    {
        public override void Up()
        {
            // The key and index must go first, because SQL Server refuses to drop a column they
            // still use.
            DropForeignKey("dbo.DbBowlers", "DbLaneActivity_Id", "dbo.DbLaneActivities");
            DropIndex("dbo.DbBowlers", new[] { "DbLaneActivity_Id" });
            AddColumn("dbo.DbLaneActivities", "NumberOfBowler", c => c.Int(nullable: false));
            DropColumn("dbo.DbBowlers", "DbLaneActivity_Id");
        }
        
        public override void Down()
        {
            AddColumn("dbo.DbBowlers", "DbLaneActivity_Id", c => c.Int());
            DropColumn("dbo.DbLaneActivities", "NumberOfBowler");
            CreateIndex("dbo.DbBowlers", "DbLaneActivity_Id");
            AddForeignKey("dbo.DbBowlers", "DbLaneActivity_Id", "dbo.DbLaneActivities", "Id");
        }
    }
}
