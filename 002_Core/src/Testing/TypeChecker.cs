/*
 * Runs a caller-supplied check over types, collecting messages in a StringBuilder and combining
 * the results with logical AND. ValidateAssembliesInDirectory loads each .dll or .exe file in a
 * folder through ValidateAssemblyByPath, which sends either all types or only the exported types
 * of that assembly to ValidateTypes. An optional assembly filter can skip an assembly, and a
 * skipped assembly counts as passing, just like a file that does not load. Each level appends the
 * logs from the level below to its own log.
 */
using System.Reflection;
using System.Collections.Generic;
using System;
using System.IO;
using Core.Logging;
using System.Linq;
using System.Text;

namespace Core.Testing
{
  public static class TypeChecker
  {
    /// <summary>
    /// Every type is checked even after a failure, because &amp;= does not short-circuit, so the
    /// log gathers every problem. Example: results true, false, true combine to false. Null or
    /// empty input fails with an ArgumentNullException message.
    /// </summary>
    public static bool ValidateTypes(IEnumerable<Type> types, Func<Type, StringBuilder, bool> validationFunction, out StringBuilder logger)
    {
      bool result = true;
      logger = new StringBuilder();

      if (types != null && types.Count() > 0)
      {
        foreach (var type in types)
        {
          result &= validationFunction(type, logger);
        }
      }
      else
      {
        result = false;
        logger.AppendLine(new ArgumentNullException("types").Message);
      }

      return result;
    }

    public static bool ValidatePublicTypesInAssembly(Assembly assembly, Func<Type, StringBuilder, bool> validationFunction, out StringBuilder logger, Func<Assembly, StringBuilder, bool> assemblyFilteringFunction = null)
    {
      bool result = true;
      logger = new StringBuilder();

      if (assembly != null)
      {
        // When the filter returns false, the assembly is skipped and the result stays true.
        if (assemblyFilteringFunction == null || assemblyFilteringFunction(assembly, logger))
        {
          IEnumerable<Type> types = null;

          try
          {
            types = assembly.GetExportedTypes();
          }
          catch (Exception ex)
          {
            // An assembly whose types cannot be loaded fails, with the reason in the log.
            result = false;
            logger.AppendLine(CoreLog.GetInstance().BuildExceptionMessage(ex));
          }

          // A load failure leaves types null and the result false; an assembly with no exported
          // types keeps true. When types exist, the types' result replaces the current one.
          if (types != null && types.Count() > 0)
          {
            result = ValidateTypes(types, validationFunction, out StringBuilder typesLogger);
            logger.Append(typesLogger);
          }
        }
      }
      else
      {
        result = false;
        logger.AppendLine(new ArgumentNullException("assembly").Message);
      }

      return result;
    }

    public static bool ValidateTypesInAssembly(Assembly assembly, Func<Type, StringBuilder, bool> typeValidationFunction, out StringBuilder logger, Func<Assembly, StringBuilder, bool> assemblyFilteringFunction = null)
    {
      bool result = true;
      logger = new StringBuilder();

      if (assembly != null)
      {
        if (assemblyFilteringFunction == null || assemblyFilteringFunction(assembly, logger))
        {
          IEnumerable<Type> types = null;

          try
          {
            // GetTypes also returns non-public types, unlike the GetExportedTypes call used for
            // public-only validation.
            types = assembly.GetTypes();
          }
          catch (Exception ex)
          {
            // An assembly whose types cannot be loaded fails, with the reason in the log.
            result = false;
            logger.AppendLine(CoreLog.GetInstance().BuildExceptionMessage(ex));
          }

          if (types != null && types.Count() > 0)
          {
            result = ValidateTypes(types, typeValidationFunction, out StringBuilder typesLogger);
            logger.Append(typesLogger);
          }
        }
      }
      else
      {
        result = false;
        logger.AppendLine(new ArgumentNullException("assembly").Message);
      }

      return result;
    }

    public static bool ValidateAssembliesInDirectory(string path, Func<Type, StringBuilder, bool> typeValidationFunction, out StringBuilder logger,
                                                     Func<Assembly, StringBuilder, bool> assemblyFilteringFunction = null, bool includeNonPublicTypes = false)
    {
      bool result = true;
      logger = new StringBuilder();

      if (Directory.Exists(path))
      {
        IEnumerable<string> assemblyFiles = null;

        try
        {
          // The match is a case-sensitive check on the ending only, so "a.DLL" is skipped, while a
          // name such as "xdll" with no dot before the ending is taken.
          assemblyFiles = Directory.GetFiles(path, "*.*", SearchOption.TopDirectoryOnly).Where(s => s.EndsWith("dll") || s.EndsWith("exe"));
        }
        catch (Exception ex)
        {
          // A failed listing is logged but leaves the result unchanged, so the method returns
          // true.
          logger.AppendLine(CoreLog.GetInstance().BuildExceptionMessage(ex));
          assemblyFiles = null;
        }

        // An existing folder with no matching files returns true.
        if (assemblyFiles != null && assemblyFiles.Count() > 0)
        {
          foreach (string file in assemblyFiles)
          {
            result &= ValidateAssemblyByPath(file, typeValidationFunction, out StringBuilder fileLogger, assemblyFilteringFunction, includeNonPublicTypes);
            logger.Append(fileLogger);
          }
        }
      }
      else
      {
        result = false;
        logger.AppendLine(new ArgumentException($"Provided directory path does not exist: '{path}'", nameof(path)).Message);
      }

      return result;
    }

    public static bool ValidateAssemblyByPath(string assemblyPath, Func<Type, StringBuilder, bool> typeValidationFunction, out StringBuilder logger,
                                              Func<Assembly, StringBuilder, bool> assemblyFilteringFunction = null, bool includeNonPublicTypes = false)
    {
      bool result = false;
      logger = new StringBuilder();

      // When TryLoadAssembly returns null, the file counts as passing and nothing is logged.
      Assembly assembly = PRIVARAOtherVersionAssemblyResolver.TryLoadAssembly(assemblyPath, null);

      if (assembly != null)
      {
        // The called method creates its own log and returns it through logger, replacing the one
        // created above.
        if (includeNonPublicTypes)
        {
          result = ValidateTypesInAssembly(assembly, typeValidationFunction, out logger, assemblyFilteringFunction);
        }
        else
        {
          result = ValidatePublicTypesInAssembly(assembly, typeValidationFunction, out logger, assemblyFilteringFunction);
        }
      }
      else
      {
        result = true;
      }

      return result;
    }
  }
}
