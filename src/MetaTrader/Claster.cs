/*
 * Holds the settings of one symbol (digits, spread, point, diagram tick sizes) together with its
 * sessions, its ticks and the Up and Down ClasterMono entries it is linked to. When it is added to
 * a ClasterCollection it registers through Global.Compare.AppendClaster. When it is removed it
 * unregisters, clears its sessions and ticks, and then runs the base handler.
 */
using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class Claster : TemplatedItem<ClasterCollection, Claster>
	{
		private String mSymbol;
		private SessionCollection mSession;
		private ClasterTickCollection mTicks;
		private Int32 mDigits;
		private Int32 mSpread;
		private Double mPoint;

		private ClasterMono mUp, mDown;

		public String Symbol
		{
			get { return mSymbol; }
		}

		public SessionCollection Session
		{
			get { return mSession; }
		}

		public ClasterTickCollection Ticks
		{
			get { return mTicks; }
		}

		public ClasterMono Up
		{
			get { return mUp; }
			set { mUp = value; }
		}

		public ClasterMono Down
		{
			get { return mDown; }
			set { mDown = value; }
		}

		public Int32 Digits
		{
			get
			{
				return mDigits;
			}

			set
			{
				mDigits = value;
			}
		}

		public Int32 Spread
		{
			get
			{
				return mSpread;
			}

			set
			{
				mSpread = value;
			}
		}

		public Double Point
		{
			get
			{
				return mPoint;
			}

			set
			{
				mPoint = value;
			}
		}

		/// <summary>
		/// Up and Down start null until registration in OnAdded can set them; the diagram tick size
		/// defaults to 10 high by 1 wide.
		/// </summary>
		internal Claster(String iSymbol, Int32 iDigits, Int32 iSpread, Double iPoint)
		{
			mSymbol = iSymbol;
			mSession = new SessionCollection(this);
			mTicks = new ClasterTickCollection(this, -1);

			mDigits = iDigits;
			mSpread = iSpread;
			mPoint = iPoint;

			mUp = null;
			mDown = null;

			mDiagramTickHeight = 10;
			mDiagramTickWidth = 1;
		}

		public override void OnAdded(ClasterCollection iList)
		{
			Global.Compare.AppendClaster(this);

			base.OnAdded(iList);
		}

		/// <summary>
		/// Unregistering first, while Up and Down are still set, lets RemoveClaster find the pair
		/// links to drop.
		/// </summary>
		public override void OnRemoved(ClasterCollection iList)
		{
			Global.Compare.RemoveClaster(this);

			Session.Clear();
			Ticks.Clear();

			base.OnRemoved(iList);
		}

		//Диаграмма

		private Int32 mDiagramTickWidth;
		private Int32 mDiagramTickHeight;

		public Int32 DiagramTickWidth
		{
			get { return mDiagramTickWidth; }
			set { mDiagramTickWidth = value; }
		}

		public Int32 DiagramTickHeight
		{
			get { return mDiagramTickHeight; }
			set { mDiagramTickHeight = value; }
		}
	}
}
