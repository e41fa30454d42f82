/*
 * Entity for one money transaction: the amount, how it was paid, card details, what was sold and
 * its line items in SoldItems.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace MyDatabase
{
    public class DbFinancialTransaction
    {
        [Key]
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public DateTime? ModifyDate { get; set; } = null;
        public decimal Value { get; set; }
        public bool IsManualTransactionValue { get; set; } = false;
        public PaidBy SourceOfIncome { get; set; }
        public string TransactionNumber { get; set; }
        public string CardNumber { get; set; }
        public SellItem SellItem { get; set; }
        public int ItemId { get; set; } = 0;
        /// <summary>
        /// DbHelper.GetLastFinancialTransactionId only considers rows whose status is Normal.
        /// </summary>
        public RecordStatus RecordStatus { get; set; }
        public List<DbSoldItems> SoldItems { get; set; }
        public string NameOnCard { get; set; }
    }
}
