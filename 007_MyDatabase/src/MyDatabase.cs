/*
 * Enumerations shared across the database model, covering sales, pricing, payment, lane and admin
 * events, and record state.
 */
using System.Data.Entity;

namespace MyDatabase {
    public enum SellItem { Lane }
    /// <summary>
    /// The seed creates one lane price for each member, per slot and day type.
    /// </summary>
    public enum PricePer { Game, Time, HalfSession, FullSession }
    /// <summary>
    /// The seed loop advances through these in declared order, so reordering changes which prices
    /// each day type gets.
    /// </summary>
    public enum PriceDayType { Weekday, Weekend, Holiday, Special, Discount }
    public enum DbLimitType { NormalLimited, EndOfCurrentGame, EndOfCurrentSession, EndOfCurrentPlayer, Unlimited }
    public enum PaidBy { Cash, BankCard, PrePaid }
    public enum Sex { Male, Female }
    public enum OptionsToSell { Game, Time, HalfSession, FullSession }
    public enum LaneEvent { NONE, Open, CloseLane, OpenLeague, CloseLeague, Transfer, Remote, Extend, ExtendLeague, OpenPractice, Restore, Tournament, open_veritas }
    public enum PriceHourRow { Timeslot1, Timeslot2, Timeslot3, Timeslot4 }
    public enum AdminEvent { UpdateLanesSoftware, UpdateFirmware, CameraCalibration, ChangePricing, ManualTransactionValue, }
    public enum RecordStatus { Normal, Edited, Deleted, Added };
    public enum CardType { DebitCard, CreditCard }
}
