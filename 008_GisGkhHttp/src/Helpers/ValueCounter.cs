using System.Collections.Generic;

namespace GisGkhHttp.Helpers
{
	/// <summary>
	/// Считает количество раз которые пометилось то или иное значение.
	/// </summary>
	public class ValueCounter<T> : IEnumerable<KeyValuePair<T, int>>
	{
		/// <summary>
		/// Counts non-null values only; nulls are counted separately because a Dictionary cannot
		/// hold a null key.
		/// </summary>
		private readonly Dictionary<T, int> _valueCounter;
		private int _nullCount = 0;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="values">Коллекция первоначальных значений</param>
		/// <param name="comparer">IEqualityComparer</param>
		public ValueCounter(IEnumerable<T> values, IEqualityComparer<T> comparer)
		{
			_valueCounter = new Dictionary<T, int>(comparer ?? EqualityComparer<T>.Default);
			if (values == null) return;
			foreach (var item in values)
			{
				Add(item);
			}
		}

		public ValueCounter(IEqualityComparer<T> comparer) : this(null, comparer)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="values">Коллекция первоначальных значений</param>
		public ValueCounter(IEnumerable<T> values) : this(values, null)
		{
		}

		/// <summary>
		/// Конструктор
		/// </summary>
		public ValueCounter() : this(null, null)
		{
		}

		/// <summary>
		/// Пометить значение
		/// </summary>
		public void Add(T value)
		{
			// Null goes to its own counter, so the comparer never sees null.
			if (value == null)
			{
				_nullCount++;
			}
			else
			{
				if (_valueCounter.TryGetValue(value, out var i))
				{
					_valueCounter[value] = i + 1;
				}
				else
				{
					_valueCounter.Add(value, 1);
				}
			}
		}

		/// <summary>
		/// Удалить метку на значение
		/// </summary>
		public bool Remove(T value)
		{
			if (value == null)
			{
				if (_nullCount > 0)
				{
					_nullCount--;
					return true;
				}
			}
			else if (_valueCounter.TryGetValue(value, out int i))
			{
				// Counts never fall below zero; a value brought down to zero keeps its key and
				// still appears, with 0, when enumerated.
				if (i == 0) return false;
				_valueCounter[value] = i - 1;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Вернуть количество меток для значения
		/// </summary>
		public int GetCount(T value)
		{
			if (value == null)
			{
				return _nullCount;
			}
			else
			{
				_valueCounter.TryGetValue(value, out int i);
				return i;
			}
		}

		/// <summary>
		/// Enumerates non-null values only; the null count is available through GetCount(null).
		/// </summary>
		public IEnumerator<KeyValuePair<T, int>> GetEnumerator()
		{
			return _valueCounter.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
