/*
 * Maps ADO.NET DbType values to CLR types through a fixed table. The static constructor fills the
 * table once, and reads take the same shared lock.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Core.Extensions
{
	public static class DbTypeExtensions
	{
		private static readonly object _lock = new object();
		/// <summary>
		/// Holds 18 entries; DbType members not listed below, such as Xml or Currency, have no
		/// mapping.
		/// </summary>
		private static Dictionary<DbType, Type> DbToTypeMap = new Dictionary<DbType, Type>();

		static DbTypeExtensions()
		{
			lock (_lock)
			{
				DbToTypeMap[DbType.Byte] = typeof(byte);
				DbToTypeMap[DbType.SByte] = typeof(sbyte);
				DbToTypeMap[DbType.Int16] = typeof(short);
				DbToTypeMap[DbType.UInt16] = typeof(ushort);
				DbToTypeMap[DbType.Int32] = typeof(int);
				DbToTypeMap[DbType.UInt32] = typeof(uint);
				DbToTypeMap[DbType.Int64] = typeof(long);
				DbToTypeMap[DbType.UInt64] = typeof(ulong);
				DbToTypeMap[DbType.Single] = typeof(float);
				DbToTypeMap[DbType.Double] = typeof(double);
				DbToTypeMap[DbType.Decimal] = typeof(decimal);
				DbToTypeMap[DbType.Boolean] = typeof(bool);
				DbToTypeMap[DbType.String] = typeof(string);
				// Fixed-length and variable-length strings both map to string, so the table cannot
				// be inverted uniquely.
				DbToTypeMap[DbType.StringFixedLength] = typeof(string);
				DbToTypeMap[DbType.Guid] = typeof(Guid);
				DbToTypeMap[DbType.DateTime] = typeof(DateTime);
				DbToTypeMap[DbType.DateTimeOffset] = typeof(DateTimeOffset);
				DbToTypeMap[DbType.Binary] = typeof(byte[]);
			}
		}

		/// <summary>
		/// Returns the mapped CLR type, so DbType.Int16 gives short, or returns null for an
		/// unmapped value instead of throwing.
		/// </summary>
		public static Type GetSystemType(this DbType type)
		{
			Type systemType = null;
			lock (_lock)
			{
				if (DbToTypeMap.ContainsKey(type))
					systemType = DbToTypeMap[type];
			}

			return systemType;
		}
	}
}
