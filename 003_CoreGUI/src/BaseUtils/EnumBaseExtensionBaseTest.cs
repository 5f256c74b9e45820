/*
 * Checks that every enum in one namespace has text in a resource set. It scans the types in the
 * given namespace of the assembly that defines theType, and tests each enum value's text from the
 * resourceManager overload of ToString. Each value whose text is null or whitespace adds one line
 * to the returned text and one to numberOfErrors. A blank namespace returns an empty string and
 * zero errors.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using Core.GUI.Extensions;

namespace Core.GUI.BaseUtils
{
	public class EnumBaseExtensionBaseTest
	{
		private const string ErrorFormat = "Type: {0}.{1}";

		public static string CheckAllEnumsAreInResources(ResourceManager resourceManager, Type theType, string theNamespace, out int numberOfErrors)
		{
			var sb = new StringBuilder();
			numberOfErrors = 0;

			if (!string.IsNullOrWhiteSpace(theNamespace))
			{
				var types = GetTypesInNamespace(Assembly.GetAssembly(theType), theNamespace);

				if (types != null && types.Length > 0)
				{
					foreach (Type type in types)
					{
						if (type.IsEnum)
						{
							foreach (Enum item in Enum.GetValues(type))
							{
								if (string.IsNullOrWhiteSpace(item.ToString(resourceManager)))
								{
									// Type formats as its full name, so a miss reads like "Type:
									// My.Namespace.Colour.Red".
									sb.AppendLine(string.Format(ErrorFormat, type, item.ToString()));
									++numberOfErrors;
								}
							}
						}
					}
				}
			}

			return sb.ToString();
		}

		private static Type[] GetTypesInNamespace(Assembly assembly, string nameSpace)
		{
			// Ordinal comparison needs an exact, case-sensitive match, so types in child
			// namespaces are not included.
			return assembly.GetTypes().Where(t => string.Equals(t.Namespace, nameSpace, StringComparison.Ordinal)).ToArray();
		}
	}
}
