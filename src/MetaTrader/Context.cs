/*
 * Ties a handle to the claster it is attached to; when the context is removed from its collection,
 * it asks that claster's ClasterCollection to drop its session.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class Context : TemplatedItem<ContextCollection, Context>
	{
		private IntPtr mHandle;
		private Claster mClaster;

		public IntPtr Handle
		{
			get
			{
				return mHandle;
			}
		}

		public Claster Claster
		{
			get
			{
				return mClaster;
			}

			internal set
			{
				mClaster = value;
			}
		}

		internal Context(IntPtr iHandle)
		{
			mHandle = iHandle;

			mClaster = null;
		}

		public override void OnRemoved(ContextCollection iList)
		{
			if (mClaster != null) mClaster.List.Remove(this);
		}
	}
}
