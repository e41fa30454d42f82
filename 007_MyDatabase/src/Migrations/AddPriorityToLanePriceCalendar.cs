namespace MyDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.CodeDom.Compiler;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class AddPriorityToLanePriceCalendar : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPriorityToLanePriceCalendar));
        
        public override void Up()
        {
            AddColumn("dbo.DbLanePriceCalendarDays", "Priority", c => c.Int(nullable: false));
            DropColumn("dbo.DbLanePriceCalendarDays", "IsOverWrite");
        }
        
        public override void Down()
        {
            AddColumn("dbo.DbLanePriceCalendarDays", "IsOverWrite", c => c.Boolean(nullable: false));
            DropColumn("dbo.DbLanePriceCalendarDays", "Priority");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202006270616075_AddPriorityToLanePriceCalendar"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
