/*
 * Creates two tables in Up and removes them in Down. DbFinancialTransactions holds one row per
 * transaction, and DbSoldItems holds line items linked to it through the nullable
 * DbFinancialTransaction_Id foreign key. Down undoes Up in reverse order.
 */
namespace MyDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class FinancialTransaction : DbMigration
    {
        public override void Up()
        {
            // This table is created first because the DbSoldItems foreign key below refers to its
            // Id. Amounts use decimal(18,2), so they keep at most two digits after the point.
            // PaymentMethod_Id uses c.Int() with no arguments, so it is nullable, unlike the other
            // three *_Id columns.
            CreateTable(
                "dbo.DbFinancialTransactions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        InsertDate = c.DateTime(nullable: false),
                        PaymentDate = c.DateTime(nullable: false),
                        TotalAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsDepositOrCredit = c.Boolean(nullable: false),
                        FinancialCategory = c.Int(nullable: false),
                        Description = c.String(),
                        UniqueCode = c.String(),
                        LaneActivity_Id = c.Int(nullable: false),
                        Bowler_Id = c.Int(nullable: false),
                        Customer_Id = c.Int(nullable: false),
                        PaymentMethod_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Only DbFinancialTransaction_Id gets a foreign key and an index.
            // FinancialTransactionId and InventoryItemId are plain integers with no constraint
            // here.
            CreateTable(
                "dbo.DbSoldItems",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FinancialTransactionId = c.Int(nullable: false),
                        InventoryItemId = c.Int(nullable: false),
                        UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        SellPrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Quantity = c.Int(),
                        DbFinancialTransaction_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DbFinancialTransactions", t => t.DbFinancialTransaction_Id)
                .Index(t => t.DbFinancialTransaction_Id);
            
        }
        
        public override void Down()
        {
            // The constraint is dropped before the index and the tables, because SQL Server will
            // not drop a table that a foreign key still references. The child table goes before
            // its parent.
            DropForeignKey("dbo.DbSoldItems", "DbFinancialTransaction_Id", "dbo.DbFinancialTransactions");
            DropIndex("dbo.DbSoldItems", new[] { "DbFinancialTransaction_Id" });
            DropTable("dbo.DbSoldItems");
            DropTable("dbo.DbFinancialTransactions");
        }
    }
}
