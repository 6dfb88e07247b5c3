/*
 * Keeps clasters unique by symbol and routes contexts to them. Append finds or creates the claster
 * for a symbol and adds a session for the context, Remove(Context) drops only that session, and
 * Remove(String) removes the whole claster.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class ClasterCollection : TemplatedList<ClasterCollection, Claster>
	{
		internal ClasterCollection()
		{
		}

		/// <summary>
		/// Linear search by exact, case-sensitive symbol; returns null when nothing matches.
		/// </summary>
		public Claster this[string iSymbol]
		{
			get
			{
				Claster lClaster = First;
				while (lClaster != null)
				{
					Claster lCurrent = lClaster;
					lClaster = lClaster.Next;

					if (lCurrent.Symbol == iSymbol) return lCurrent;
				}

				return null;
			}
		}

		/// <summary>
		/// Matches by reference against the context's own Claster, so it returns that claster only
		/// if it is in this collection.
		/// </summary>
		public Claster this[Context iContext]
		{
			get
			{
				Claster lClaster = First;
				while (lClaster != null)
				{
					Claster lCurrent = lClaster;
					lClaster = lClaster.Next;

					if (lCurrent == iContext.Claster) return lCurrent;
				}

				return null;
			}
		}

		public Claster Append(Context iContext, String iSymbol, Int32 iDigits, Int32 iSpread, Double iPoint)
		{
			if (iContext == null) throw new ArgumentNullException("iContext");
			if (iContext.Claster != null) throw new ArgumentException("Claster is defined", "iContext");
			if (iSymbol == null) throw new ArgumentNullException("iSymbol");

			Claster lClaster = this[iSymbol];

			// Example: Append(c1, "EURUSD", 5, 2, 0.00001) creates the claster; a later Append(c2,
			// "EURUSD", 3, 1, 0.001) reuses it, overwrites digits, spread and point, and adds a
			// second session.
			if (lClaster == null) lClaster = AddFinal(new Claster(iSymbol, iDigits, iSpread, iPoint));
			else
			{
				lClaster.Digits = iDigits;
				lClaster.Spread = iSpread;
				lClaster.Point = iPoint;
			}

			lClaster.Session.Append(iContext);

			return lClaster;
		}

		public Claster Remove(Context iContext)
		{
			if (iContext == null) throw new ArgumentNullException("iContext");
			if (iContext.Claster == null) throw new ArgumentException("Claster not defined", "iContext");

			Claster lClaster = this[iContext];
			// The claster stays in the collection even when its last session is removed.
			lClaster.Session.Remove(iContext);

			return lClaster;
		}

		public Claster Remove(String iSymbol)
		{
			if (iSymbol == null) throw new ArgumentNullException("iSymbol");

			Claster lClaster = this[iSymbol];
			if (lClaster != null) Remove(lClaster);

			return lClaster;
		}
	}
}
