/*
 * Holds the sessions of one claster, at most one per context. Append returns the existing session
 * for a context, and Remove(Context) returns null when none exists.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class SessionCollection : TemplatedList<SessionCollection, Session>
	{
		private Claster mClaster;

		public Claster Claster
		{
			get { return mClaster; }
		}

		internal SessionCollection(Claster iClaster)
		{
			mClaster = iClaster;
		}

		/// <summary>
		/// Compares contexts by reference, not by handle.
		/// </summary>
		public Session this[Context iContext]
		{
			get
			{
				Session lSession = First;
				while (lSession != null)
				{
					Session lCurrent = lSession;
					lSession = lSession.Next;

					if (lCurrent.Context == iContext) return lCurrent;
				}

				return null;
			}
		}

		public Session Append(Context iContext)
		{
			if (iContext == null) throw new ArgumentNullException();

			Session lSession = this[iContext];

			if (lSession != null) return lSession;
			return AddFinal(new Session(iContext));
		}

		public Session Remove(Context iContext)
		{
			if (iContext == null) throw new ArgumentNullException();

			Session lSession = this[iContext];
			if (lSession != null) Remove(lSession);

			return lSession;
		}
	}
}
