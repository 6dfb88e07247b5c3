using System;
using BRADATO.Collections;

namespace MetaTrader
{
	public class ClasterMono : TemplatedItem<ClasterMonoCollection, ClasterMono>
	{
		/// <summary>
		/// Имя
		/// </summary>
		public readonly String Name;

		/// <summary>
		/// Список пар
		/// </summary>
		public ClasterPairCollection Pairs;

		/// <summary>
		/// Конструктор класса
		/// </summary>
		/// <param name="iName">Имя монеты</param>
		internal ClasterMono(String iName)
		{
			Name = iName;
			Pairs = new ClasterPairCollection(this);
		}

		/// <summary>
		/// После удаления
		/// </summary>
		/// <param name="iList">Список</param>
		public override void OnRemoved(ClasterMonoCollection iList)
		{
			// The currency's own pairs are cleared first, then the reverse links held by every
			// other currency are removed.
			Pairs.Clear();

			ClasterMono lCurrent = Global.Compare.First;

			while (lCurrent != null)
			{
				ClasterMono lClasterMono = lCurrent;
				lCurrent = lCurrent.Next;

				lClasterMono.Pairs.Remove(this);
			}
		}

		/// <summary>
		/// Текстовое представление монеты
		/// </summary>
		/// <returns>Текстовое представление монеты</returns>
		public override string ToString()
		{
			return Name;
		}
	}
}
