/*
 * Attaches its Context to the owning collection's claster while it is in the collection, by
 * setting Context.Claster on add and clearing it on removal.
 */
using BRADATO.Collections;

namespace MetaTrader
{
	public class Session : TemplatedItem<SessionCollection, Session>
	{
		public readonly Context Context;

		internal Session(Context iContext)
		{
			Context = iContext;
		}

		public override void OnAdded(SessionCollection iList)
		{
			Context.Claster = this.List.Claster;

			base.OnAdded(iList);
		}

		public override void OnRemoved(SessionCollection iList)
		{
			Context.Claster = null;

			base.OnRemoved(iList);
		}
	}
}
