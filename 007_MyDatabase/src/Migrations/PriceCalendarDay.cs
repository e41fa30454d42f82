namespace MyDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.0")]
    public sealed class PriceCalendarDay : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.DbLanePriceCalendarDays",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Date = c.DateTime(nullable: false),
                        Day = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.DbLanePrices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        User_Id = c.Int(nullable: false),
                        CreatedDateTime = c.DateTime(nullable: false),
                        TransactionId = c.String(),
                        ModifiedDescription = c.String(),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Player = c.Int(nullable: false),
                        TimeSlot = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        DbStateId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DbSystemUsers", t => t.User_Id)
                .Index(t => t.User_Id);
            
            AddColumn("dbo.DbUserPermissions", "CanChangeLanePrice", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.DbLanePrices", "User_Id", "dbo.DbSystemUsers");
            DropIndex("dbo.DbLanePrices", new[] { "User_Id" });
            DropColumn("dbo.DbUserPermissions", "CanChangeLanePrice");
            DropTable("dbo.DbLanePrices");
            DropTable("dbo.DbLanePriceCalendarDays");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202006211704514_PriceCalendarDay"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(PriceCalendarDay));
    }
}
