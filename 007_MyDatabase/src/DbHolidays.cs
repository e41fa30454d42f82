/*
 * Stores one holiday date per row, with the key, user and timestamps from DbBaseEntity.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;

namespace MyDatabase
{
    public class DbHolidays : DbBaseEntity
    {
        public DateTime Date { get; set; }
    }
}
