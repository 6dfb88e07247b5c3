using System;

namespace BRADATO.Collections
{
	/// <summary>
	/// Base for an intrusive doubly linked list. An item can belong to at most one list at a time,
	/// and it must be unlinked (invalid) before it is added.
	/// </summary>
	public abstract class ObjectedList
	{
		private Int32 mCount;
		private ObjectedItem mFirst;
		private ObjectedItem mFinal;

		private event Handler mAdded;
		private event Handler mRemoved;

		/// <summary>
		/// Обработчик события с аргументами
		/// </summary>
		/// <param name="iList">Список</param>
		/// <param name="iItem">Элемент</param>
		public delegate void Handler(ObjectedList iList, ObjectedItem iItem);

		/// <summary>
		/// Событие "После добавления"
		/// </summary>
		public event Handler Added
		{
			add
			{
				mAdded += value;
			}

			remove
			{
				mAdded -= value;
			}
		}

		/// <summary>
		/// Событие "После удаления"
		/// </summary>
		public event Handler Removed
		{
			add
			{
				mRemoved += value;
			}

			remove
			{
				mRemoved -= value;
			}
		}

		/// <summary>
		/// Вызов обработчиков события "После добавления"
		/// </summary>
		/// <param name="iItem">Элемент списка</param>
		internal void RaiseAdded(ObjectedItem iItem)
		{
			Handler handler = mAdded;
			if (handler != null) handler(this, iItem);
		}

		/// <summary>
		/// Вызов обработчиков события "После удаления"
		/// </summary>
		/// <param name="iItem">Элемент списка</param>
		internal void RaiseRemoved(ObjectedItem iItem)
		{
			Handler handler = mRemoved;
			if (handler != null) handler(this, iItem);
		}

		/// <summary>
		/// Конструктор класса
		/// </summary>
		protected ObjectedList()
		{
			Clearing();
		}

		/// <summary>
		/// Сброс списка
		/// </summary>
		private void Clearing()
		{
			mCount = 0;
			mFirst = null;
			mFinal = null;
		}

		/// <summary>
		/// Проверка наличия элемента в списке
		/// </summary>
		/// <returns>Возвращает признак, что список пуст</returns>
		public Boolean IsCleared()
		{
			// All three fields are checked, so a list whose count and links disagree reports as
			// not empty.
			return mCount == 0 && mFirst == null && mFinal == null;
		}

		/// <summary>
		/// Количество элементов в списке
		/// </summary>
		public Int32 Count
		{
			get
			{
				return mCount;
			}

			private set
			{
				// The setter refuses values below one and unchanged values. Reaching zero
				// therefore goes through Clearing, never through this property.
				if (value < 1 || value == mCount) throw new ArgumentOutOfRangeException();

				mCount = value;
			}
		}

		/// <summary>
		/// Первый элемент списка
		/// </summary>
		public ObjectedItem First
		{
			get
			{
				return mFirst;
			}

			private set
			{
				// Setting the same item again throws, so callers assign First only when it
				// actually changes.
				if (value == null || value == mFirst) throw new ArgumentNullException();

				mFirst = value;
			}
		}

		/// <summary>
		/// Последний элемент списка
		/// </summary>
		public ObjectedItem Final
		{
			get
			{
				return mFinal;
			}

			private set
			{
				if (value == null || value == mFinal) throw new ArgumentNullException();

				mFinal = value;
			}
		}

		/// <summary>
		/// Очистка списка
		/// </summary>
		/// <remarks>
		/// Перебор производится в прямом направлении и элементы удаляются
		/// с уведомлением по событию "после удаления"
		/// </remarks>
		virtual public void Clear()
		{
			// The emptiness check runs outside the lock, so a concurrent add can slip in between
			// the check and the lock.
			if (!IsCleared())
				lock (this)
				{
					ObjectedItem lItem = First;

					while (lItem != null)
					{
						ObjectedItem lPrev = lItem;

						// Next is read before Invalidate runs, because Invalidate clears the
						// item's links and would end the walk.
						lItem = lItem.Next;

						lPrev.Invalidate();
						// Handlers run while the list is still populated. Clearing runs only after
						// every item has been notified.
						lPrev.OnRemoved(this);
					}

					Clearing();
				}
		}

		/// <summary>
		/// Установка конечного элемента в списке
		/// </summary>
		/// <param name="iItem">Указатель на элемент</param>
		/// <returns>Возвращает указатель на добавленный элемент</returns>
		protected ObjectedItem AddFinal(ObjectedItem iItem)
		{
			if (iItem == null) throw new ArgumentNullException();
			// A new item must be unlinked; one that still belongs to a list is rejected.
			if (!iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				// List is set before the links, so OnAdded and the handlers see an item that is
				// fully attached.
				iItem.List = this;

				if (Count == 0) First = iItem;
				else
				{
					iItem.Prev = Final;
					Final.Next = iItem;
				}

				Final = iItem;
				Count += 1;

				// OnAdded runs inside the lock, so Added handlers hold the list lock while they
				// run.
				iItem.OnAdded(this);

				return iItem;
			}
		}

		/// <summary>
		/// Установка начального элемента в списке
		/// </summary>
		/// <param name="iItem">Указатель на элемент</param>
		/// <returns>Возвращает указатель на добавленный элемент</returns>
		protected ObjectedItem AddFirst(ObjectedItem iItem)
		{
			if (iItem == null) throw new ArgumentNullException();
			if (!iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = this;

				if (Count == 0) Final = iItem;
				else
				{
					iItem.Next = First;
					First.Prev = iItem;
				}

				First = iItem;
				Count += 1;

				iItem.OnAdded(this);

				return iItem;
			}
		}

		/// <summary>
		/// Установка элемента после указанного
		/// </summary>
		/// <param name="iTodo">Указатель на "вставляемый" элемент</param>
		/// <param name="iItem">Указатель на добавляемый элемент</param>
		/// <returns>Возвращает указатель на добавленный элемент</returns>
		protected ObjectedItem AddAfter(ObjectedItem iTodo, ObjectedItem iItem)
		{
			if (iTodo == null || iItem == null) throw new ArgumentNullException();
			// The anchor must already be linked, and the new item must not be.
			if (iTodo.IsInvalid() || !iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = this;

				iItem.Prev = iTodo;

				if (iTodo.Next == null) Final = iItem;
				else
				{
					iItem.Next = iTodo.Next;
					iTodo.Next.Prev = iItem;
				}

				iTodo.Next = iItem;
				Count += 1;

				iItem.OnAdded(this);

				return iItem;
			}
		}

		/// <summary>
		/// Установка элемента до указанного
		/// </summary>
		/// <param name="iTodo">Указатель на "вставляемый" элемент</param>
		/// <param name="iItem">Указатель на добавляемый элемент</param>
		/// <returns>Возвращает указатель на добавленный элемент</returns>
		protected ObjectedItem AddBefore(ObjectedItem iTodo, ObjectedItem iItem)
		{
			if (iTodo == null || iItem == null) throw new ArgumentNullException();
			if (iTodo.IsInvalid() || !iItem.IsInvalid()) throw new ArgumentException();

			lock (this)
			{
				iItem.List = this;

				iItem.Next = iTodo;

				if (iTodo.Prev == null) First = iItem;
				else
				{
					iItem.Prev = iTodo.Prev;
					iTodo.Prev.Next = iItem;
				}

				iTodo.Prev = iItem;
				Count += 1;

				iItem.OnAdded(this);

				return iItem;
			}
		}

		/// <summary>
		/// Удаление указанного элемента из списка
		/// </summary>
		/// <param name="iItem">Указатель на элемент</param>
		/// <returns>Указатель на удаленный элемент</returns>
		virtual public ObjectedItem Remove(ObjectedItem iItem)
		{
			if (iItem == null) throw new ArgumentNullException();

			lock (this)
			{
				// With one item left, everything is reset in one step, because the Count setter
				// rejects zero.
				if (Count == 1) Clearing();
				else
				{
					// No membership check is made. Removing an item that belongs to another list
					// corrupts both lists.
					if (iItem.Prev != null && iItem.Next != null)
					{
						iItem.Prev.Next = iItem.Next;
						iItem.Next.Prev = iItem.Prev;
					}
					else if (iItem.Prev == null)
					{
						First = iItem.Next;
						iItem.Next.Prev = null;
					}
					else if (iItem.Next == null)
					{
						Final = iItem.Prev;
						iItem.Prev.Next = null;
					}

					Count -= 1;
				}

				// The item is unlinked before OnRemoved, so handlers see it detached.
				iItem.Invalidate();
				iItem.OnRemoved(this);

				return iItem;
			}
		}

		/// <summary>
		/// Массив
		/// </summary>
		public ObjectedItem[] Array
		{
			get
			{
				lock (this)
				{
					// This is a snapshot taken under the lock. Later changes do not alter the
					// returned array.
					ObjectedItem[] lArray = new ObjectedItem[Count];

					Int32 lIndex = 0;
					ObjectedItem lItem = First;

					while (lItem != null)
					{
						lArray[lIndex] = lItem;
						lItem = lItem.Next;
						lIndex += 1;
					}

					return lArray;
				}
			}
		}
	}
}
