/*
 * Serialises every lookup and insert on a wrapped NameTable through one lock, so several threads
 * can share it as an XmlNameTable. A null string or char array throws ArgumentNullException before
 * the lock is taken.
 */
using System;
using System.Xml;

namespace XPath2ExpressionNet.Utilities
{
	public class ThreadSafeNameTable : XmlNameTable
	{
		private readonly NameTable _innerTable;

		private readonly object _lock = new object();

		public ThreadSafeNameTable()
			:base()
		{
			_innerTable = new NameTable();
		}

		public override string Add(string array)
		{
			if (array == null)
			{
				throw new ArgumentNullException(nameof(array));
			}

			lock (_lock)
			{
				// Returns the table's single instance for this text, so equal names added from
				// different threads compare equal by reference.
				return _innerTable.Add(array);
			}
		}

		public override string Add(char[] array, int offset, int length)
		{
			if (array == null)
			{
				throw new ArgumentNullException(nameof(array));
			}

			lock (_lock)
			{
				return _innerTable.Add(array, offset, length);
			}
		}

		public override string Get(string array)
		{
			if (array == null)
			{
				throw new ArgumentNullException(nameof(array));
			}

			lock (_lock)
			{
				return _innerTable.Get(array);
			}
		}

		public override string Get(char[] array, int offset, int length)
		{
			if (array == null)
			{
				throw new ArgumentNullException(nameof(array));
			}

			lock (_lock)
			{
				return _innerTable.Get(array, offset, length);
			}
		}
	}
}
