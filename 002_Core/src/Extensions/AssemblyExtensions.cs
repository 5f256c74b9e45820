using System;
using System.IO;
using System.Reflection;

namespace Core.Extensions
{
	public static class AssemblyExtensions
	{
		/// <summary>
		/// Lee el TimeDateStamp directamente del header PE sin LoadFrom.
		/// </summary>
		public static DateTime GetLinkerTime(this Assembly assembly, TimeZoneInfo target = null)
		{
			// Usamos el path del ensamblado para leer el PE directamente
			// sin pasar por el loader .NET, que evita la ambigüedad de LoadFrom.
			var path = assembly.Location;

			// Leemos solo los primeros 2048 bytes — suficiente para el header PE
			var buffer = new byte[2048];
			// Opens the file from its path, so an assembly loaded from memory, with an empty
			// Location, cannot be read this way.
			using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				var totalRead = 0;
				while (totalRead < buffer.Length)
				{
					var read = stream.Read(buffer, totalRead, buffer.Length - totalRead);
					if (read == 0) break;
					totalRead += read;
				}

				if (totalRead < 64)
					throw new InvalidDataException("The assembly file is too small to contain a valid PE header.");
			}

			// e_lfanew: offset a la firma PE (0x50450000), en bytes 60-63 del header
			var offset = BitConverter.ToInt32(buffer, 60);

			// The 4-byte stamp ends at offset+12, so both the PE signature and the stamp have to
			// fall inside the 2048 bytes read.
			if (offset < 0 || offset + 12 > buffer.Length)
				throw new InvalidDataException("Invalid PE header offset.");

			// TimeDateStamp: offset+8 desde el inicio de la firma PE
			var secondsSince1970 = BitConverter.ToInt32(buffer, offset + 8);

			// The stamp is seconds since 1970 UTC; deterministic builds write a hash here instead
			// of a time, which gives a meaningless date.
			var utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
							   .AddSeconds(secondsSince1970);

			var tzi = target ?? TimeZoneInfo.Local;
			return TimeZoneInfo.ConvertTimeFromUtc(utc, tzi);
		}
	}
}
