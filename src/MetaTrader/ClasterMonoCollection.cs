/*
 * Keeps a set of ClasterMono entries unique by name, seeded with five names. It links each claster
 * to the two entries that its symbol begins and ends with, recording the claster in each entry's
 * Pairs.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class ClasterMonoCollection : TemplatedList<ClasterMonoCollection, ClasterMono>
	{
		internal ClasterMonoCollection()
		{
			Append("USD");
			Append("EUR");
			Append("JPY");
			Append("CHF");
			Append("GBP");
		}

		public ClasterMono this[String iName]
		{
			get
			{
				ClasterMono lCompare = First;
				while (lCompare != null)
				{
					ClasterMono lCurrent = lCompare;
					lCompare = lCompare.Next;

					if (lCurrent.Name == iName) return lCurrent;
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the existing entry for a name instead of adding a duplicate.
		/// </summary>
		public ClasterMono Append(String iName)
		{
			if (iName == null) throw new ArgumentNullException();

			ClasterMono lCompare = this[iName];
			return lCompare == null ? AddFinal(new ClasterMono(iName)) : lCompare;
		}

		public ClasterMono Remove(String iName)
		{
			if (iName == null) throw new ArgumentNullException();

			ClasterMono lCompare = this[iName];
			if (lCompare != null) Remove(lCompare);

			return lCompare;
		}

		public void AppendClaster(Claster iClaster)
		{
			if (iClaster == null) return;
			// A claster already linked on both sides is left as it is.
			if (iClaster.Up != null && iClaster.Down != null) return;

			ClasterMono lClasterMono = First;

			ClasterMono lCurrent;
			ClasterMono lUpMono = null;
			ClasterMono lDownMono = null;

			// Stops once both sides are found. Example: for "EURUSD", USD matches the end and
			// becomes Down, then EUR matches the start and becomes Up; because of the else, a name
			// matching both ends counts only as Up.
			while (lClasterMono != null && (lUpMono == null || lDownMono == null))
			{
				lCurrent = lClasterMono;
				lClasterMono = lClasterMono.Next;

				if (iClaster.Symbol.StartsWith(lCurrent.Name)) lUpMono = lCurrent;
				else if (iClaster.Symbol.EndsWith(lCurrent.Name)) lDownMono = lCurrent;
			}

			// If either side is missing, nothing is linked and Up and Down stay null.
			if (lUpMono != null && lDownMono != null)
			{
				lDownMono.Pairs.Append(lUpMono).Claster = iClaster;
				lUpMono.Pairs.Append(lDownMono).Claster = iClaster;

				iClaster.Up = lUpMono;
				iClaster.Down = lDownMono;
			}
		}

		public void RemoveClaster(Claster iClaster)
		{
			if (iClaster == null) return;
			// Returns early for a claster that was never linked.
			if (iClaster.Up == null && iClaster.Down == null) return;

			ClasterMono lUp = iClaster.Up, lDown = iClaster.Down;

			lUp.Pairs.Remove(lDown);
			lDown.Pairs.Remove(lUp);

			iClaster.Up = null;
			iClaster.Down = null;
		}
	}
}
