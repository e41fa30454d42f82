/*
 * Defines the database schema step for a bowling-related data model using Entity Framework 6
 * code-first migrations. Up creates seven tables with identity keys, a nullable link from system
 * users to a permission row, and a join table linking teams and bowlers. Down undoes the whole
 * step in dependency order. Run Up to build the schema and Down to remove it.
 */
namespace MyDatabase.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initialize : DbMigration
    {
        /// <summary>
        /// Each CreateTable call builds one table from the anonymous column set. A column marked
        /// nullable: false rejects nulls. String columns and date or value columns given no flag
        /// accept nulls. The identity option makes the database generate Id on insert.
        /// </summary>
        public override void Up()
        {
            // Each event row holds its timestamp, a table id, and an old and a new integer value.
            // All columns are required.
            CreateTable(
                "dbo.DbAdminActivities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        evntDateTime = c.DateTime(nullable: false),
                        evntTableId = c.Int(nullable: false),
                        oldValue = c.Int(nullable: false),
                        newValue = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Only created and lastSeen may be null among the dates. DOB, bowlingAverage,
            // modified, activeStatus and user are required. All the text columns accept nulls.
            CreateTable(
                "dbo.DbBowlers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        firstName = c.String(),
                        lastName = c.String(),
                        DOB = c.DateTime(nullable: false),
                        address1 = c.String(),
                        address2 = c.String(),
                        city = c.String(),
                        state = c.String(),
                        zipCode = c.String(),
                        bowlingAverage = c.Int(nullable: false),
                        modified = c.Int(nullable: false),
                        gender = c.String(),
                        activeStatus = c.Boolean(nullable: false),
                        created = c.DateTime(),
                        lastSeen = c.DateTime(),
                        user = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // wins, losses and activeStatus are required. Unlike the bowler table, user and
            // modified are stored here as text.
            CreateTable(
                "dbo.DbTeams",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        teamName = c.String(),
                        shortName = c.String(),
                        teamDescription = c.DateTime(nullable: false),
                        mascotName = c.String(),
                        wins = c.Int(nullable: false),
                        losses = c.Int(nullable: false),
                        user = c.String(),
                        modified = c.String(),
                        activeStatus = c.Boolean(nullable: false),
                        created = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Most status columns here are nullable, so a row may record only part of a lane's
            // state. evntDateTime, evntLane, firstThrow and currentPinState are always required.
            CreateTable(
                "dbo.DbLaneActivities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        evntDateTime = c.DateTime(nullable: false),
                        evntLane = c.Int(nullable: false),
                        pinSetter = c.Int(),
                        scoring = c.Boolean(),
                        activeStatus = c.Int(),
                        error = c.Int(),
                        laneIsBall = c.Boolean(),
                        laneIsClear = c.Int(),
                        lastPinState = c.String(),
                        firstThrow = c.Int(nullable: false),
                        currentPinState = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Permission_Id is a nullable int, so a user may exist without any permission row. The
            // foreign key checks that any value set matches an existing DbUserPermissions Id. The
            // index speeds lookups by permission.
            CreateTable(
                "dbo.DbSystemUsers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        firstName = c.String(),
                        lastName = c.String(),
                        DOB = c.DateTime(nullable: false),
                        phoneNumber = c.String(),
                        email = c.String(),
                        emergencyContact = c.String(),
                        emergencyPhoneNumber = c.String(),
                        username = c.String(),
                        password = c.String(),
                        loggedIn = c.String(),
                        Permission_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.DbUserPermissions", t => t.Permission_Id)
                .Index(t => t.Permission_Id);
            
            // Each row is a named set of six required yes/no rights. Several users can share one
            // set through Permission_Id.
            CreateTable(
                "dbo.DbUserPermissions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        name = c.String(),
                        add = c.Boolean(nullable: false),
                        view = c.Boolean(nullable: false),
                        edit = c.Boolean(nullable: false),
                        delete = c.Boolean(nullable: false),
                        log = c.Boolean(nullable: false),
                        print = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // The composite key means a given team and bowler pair can appear only once.
            // cascadeDelete removes the link rows when either the team or the bowler is deleted.
            // Each column gets its own index for lookups from either side.
            CreateTable(
                "dbo.DbTeamDbBowlers",
                c => new
                    {
                        DbTeam_Id = c.Int(nullable: false),
                        DbBowler_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DbTeam_Id, t.DbBowler_Id })
                .ForeignKey("dbo.DbTeams", t => t.DbTeam_Id, cascadeDelete: true)
                .ForeignKey("dbo.DbBowlers", t => t.DbBowler_Id, cascadeDelete: true)
                .Index(t => t.DbTeam_Id)
                .Index(t => t.DbBowler_Id);
            
        }
        
        /// <summary>
        /// Foreign keys are dropped first, then indexes, then tables. A table cannot be dropped
        /// while another table's key still references it, so the join table and the users table
        /// lose their links before the tables they point to are removed.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.DbSystemUsers", "Permission_Id", "dbo.DbUserPermissions");
            DropForeignKey("dbo.DbTeamDbBowlers", "DbBowler_Id", "dbo.DbBowlers");
            DropForeignKey("dbo.DbTeamDbBowlers", "DbTeam_Id", "dbo.DbTeams");
            DropIndex("dbo.DbTeamDbBowlers", new[] { "DbBowler_Id" });
            DropIndex("dbo.DbTeamDbBowlers", new[] { "DbTeam_Id" });
            DropIndex("dbo.DbSystemUsers", new[] { "Permission_Id" });
            DropTable("dbo.DbTeamDbBowlers");
            DropTable("dbo.DbUserPermissions");
            DropTable("dbo.DbSystemUsers");
            DropTable("dbo.DbLaneActivities");
            DropTable("dbo.DbTeams");
            DropTable("dbo.DbBowlers");
            DropTable("dbo.DbAdminActivities");
        }
    }
}
