namespace MyDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.CodeDom.Compiler;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.0")]
    public sealed class PricingHour : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PricingHour));
        
        public override void Up()
        {
            CreateTable(
                "dbo.DbPriceHours",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Start = c.String(),
                        End = c.String(),
                        PriceRevision_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.DbLanePrices", "PriceHour_Id", c => c.Int());
            CreateIndex("dbo.DbLanePrices", "PriceHour_Id");
            AddForeignKey("dbo.DbLanePrices", "PriceHour_Id", "dbo.DbPriceHours", "Id");
            DropColumn("dbo.DbLanePrices", "StartTime");
            DropColumn("dbo.DbLanePrices", "EndTime");
        }
        
        public override void Down()
        {
            AddColumn("dbo.DbLanePrices", "EndTime", c => c.String());
            AddColumn("dbo.DbLanePrices", "StartTime", c => c.String());
            DropForeignKey("dbo.DbLanePrices", "PriceHour_Id", "dbo.DbPriceHours");
            DropIndex("dbo.DbLanePrices", new[] { "PriceHour_Id" });
            DropColumn("dbo.DbLanePrices", "PriceHour_Id");
            DropTable("dbo.DbPriceHours");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202006251729470_PricingHour"; }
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
