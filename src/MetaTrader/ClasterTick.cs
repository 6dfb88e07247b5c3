/*
 * Ticks kept in a ClasterTickCollection come in three kinds: a base tick with the local call time,
 * a quote value with server time and bid, and a space marker for a gap. Ask and the scaled prices
 * are derived from Bid and the owning collection's Claster, so reading them needs the tick to be
 * attached to a list.
 */
using System;
using System.Collections.Generic;
using BRADATO.Collections;

namespace MetaTrader
{
    public class ClasterTick : TemplatedItem<ClasterTickCollection, ClasterTick>
    {
        #region Stamp
        private DateTime mCalledStamp;
        public DateTime CalledStamp { get { return mCalledStamp; } }
        #endregion
        #region Quote
        /// <summary>
        /// Example: Bid 1.2345, Point 0.0001 and Spread 2 give an Ask of 1.2347; with Digits 4,
        /// AskInt is 12347 and BidInt is 12345.
        /// </summary>
        public double	Ask { get { return Bid+List.Claster.Point*List.Claster.Spread; } }
        public virtual double	Bid	{ get { throw new Exception("Undefined property"); } }
        public double	AskInt { get { return (Bid + List.Claster.Point * List.Claster.Spread) * Math.Pow(10, List.Claster.Digits); } }
        public double	BidInt { get { return Bid * Math.Pow(10, List.Claster.Digits); } }
        #endregion
        #region Server
        public virtual DateTime ServerStamp	{ get { throw new Exception("Undefined property"); } }
        #endregion

        protected ClasterTick(DateTime iCalledStamp) { mCalledStamp  = iCalledStamp; }
    }
    /// <summary>
    /// пропуск в котировках
    /// </summary>
    public class ClasterTickSpace : ClasterTick
    {
        /// <summary>
        /// Overrides neither Bid nor ServerStamp, so reading those, Ask or the scaled prices on a
        /// space marker throws.
        /// </summary>
        public ClasterTickSpace(DateTime iCalledStamp) : base(iCalledStamp) { }
    }
    /// <summary>
    /// запись котировки
    /// </summary>
    public class ClasterTickValue : ClasterTick
    {
        #region Stamp
        DateTime mServerStamp;
        public override DateTime ServerStamp { get { return mServerStamp; } }
        #endregion
        #region Quote
        double	mBid;
        public  override double  Bid { get { return mBid; } }
        #endregion

        public ClasterTickValue(DateTime iCalledStamp, DateTime iServerStamp, double iBid)
		: base(iCalledStamp)
        {
            mServerStamp    = iServerStamp;
            mBid            = iBid;
        }
    }
}
