using System;
using BRADATO.Collections;

namespace MetaTrader
{
    public class ClasterTickCollection : TemplatedList<ClasterTickCollection, ClasterTick>
    {
        #region Collection
        private Claster mClaster;
        public  Claster Claster { get { return mClaster; } }
        #endregion

        #region MaxCount
        public int MaxCount { get { return mMaxCount; } }		// max count

        /// <summary>
        /// Default cap when the constructor's limit is out of range; only 1 to 999999 is accepted.
        /// </summary>
        internal int mMaxCount	= 65535;		// max count
        #endregion

        internal ClasterTickCollection(Claster iClaster, int iMaxCount)
        {
            mClaster	= iClaster;
            if ((iMaxCount > 0) && (iMaxCount < 1000000))
                mMaxCount	= iMaxCount;
        }

        public ClasterTick AddValue(DateTime iUtc, double iBid, DateTime iSrv)
        {
            // Oldest ticks are dropped from the head so the buffer never exceeds MaxCount; with
            // MaxCount 3 and 3 ticks, one is removed before appending.
            while (Count >= MaxCount)
                Remove(First);

            return AddFinal(new ClasterTickValue(iUtc, iSrv, iBid));
        }
        public ClasterTick AddSpace(DateTime iUtc)
        {
            // Consecutive gaps collapse into one space marker; the existing marker is returned
            // instead of a new one, and no tick is dropped for it.
            if (Final is ClasterTickSpace)
				return Final;

            while (Count >= MaxCount)
                Remove(First);

            return AddFinal(new ClasterTickSpace(iUtc));
        }
    }
}
