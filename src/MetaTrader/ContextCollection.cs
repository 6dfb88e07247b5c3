/*
 * Keeps one Context per non-zero handle. Append returns the existing context for a handle, and
 * Remove takes the context out, which lets Context.OnRemoved detach it from its claster.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class ContextCollection : TemplatedList<ContextCollection, Context>
	{
		/// <summary>
		/// Конструктор класса
		/// </summary>
		internal ContextCollection()
		{
		}

		/// <summary>
		/// Индексатор поиска по Handle
		/// </summary>
		/// <param name="iHandle">Handle</param>
		public Context this[IntPtr iHandle]
		{
			get
			{
				Context lContext = First;
				while (lContext != null)
				{
					Context lCurrent = lContext;
					lContext = lContext.Next;

					if (lCurrent.Handle == iHandle) return lCurrent;
				}

				return null;
			}
		}

		public Context Append(IntPtr iHandle)
		{
			// Lookup and change happen under one lock, so Append and Remove calls on this
			// collection cannot interleave between them.
			lock (this)
			{
				if (iHandle == IntPtr.Zero) throw new ArgumentNullException();

				Context lContext = this[iHandle];
				return lContext == null ? AddFinal(new Context(iHandle)) : lContext;
			}
		}

		public Context Remove(IntPtr iHandle)
		{
			lock (this)
			{
				if (iHandle == IntPtr.Zero) throw new ArgumentNullException();

				Context lContext = this[iHandle];
				if (lContext != null) Remove(lContext);

				return lContext;
			}
		}
	}
}
