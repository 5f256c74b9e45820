using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core.CompilationMode.Enums;
using Core.Properties;

namespace Core.CompilationMode
{
	public static class CompilationModeGenerator
	{
		/// <summary>
		/// {0} is the base folder, which already ends in a separator. {1} is the product folder,
		/// for example "KMType". {2} is the edition name.
		/// </summary>
		internal const string _pathForKM = @"{0}{1}\\{2}";
		internal const string _pathForVV = @"{0}{1}\\{2}";
		internal const string _pathForEngineeringStudio = @"{0}{1}\\{2}";

		private const string KMType_String = "KMType";
		private const string VVType_String = "VVType";
		private const string logFormat = "Failed: {0} {1} Type";

		private const string pathSVN = @"..\\..\\{0}";
		private const string nameCMD_Exe = @"cmdSVN_{0}.exe";

		/// <summary>
		/// Método para generar todos los KMType dentro de la carpeta de KMType.
		/// </summary>
		public static bool GenerateAllKMTypes(ref StringBuilder log)
		{
			return GenerateAllTypes_Internal(ApplicationsWithModes.KM, ref log);
		}

		/// <summary>
		/// Método para generar todos los VVType dentro de la carpeta de VVType.
		/// </summary>
		public static bool GenerateAllVVTypes(ref StringBuilder log)
		{
			return GenerateAllTypes_Internal(ApplicationsWithModes.VV, ref log);
		}

		/// <summary>
		/// Método para generar todos los RatRhapsodyType dentro de la carpeta de RatRhapsodyType.
		/// </summary>
		public static bool GenerateAllRatRhapsodyTypes(ref StringBuilder log)
		{
			return GenerateAllTypes_Internal(ApplicationsWithModes.RatRhapsody, ref log);
		}

		/// <summary>
		/// Método para generar todos los EngineeringStudioType dentro de la carpeta de EngineeringStudioType.
		/// </summary>
		public static bool GenerateAllEngineeringStudioTypes(ref StringBuilder log)
		{
			return GenerateAllTypes_Internal(ApplicationsWithModes.EngineeringStudio, ref log);
		}

		/// <summary>
		/// Genera todos los ficheros de modo de compilación a partir de los tipos de modos de compilación.
		/// </summary>
		/// <param name="typeToGenerate">Tipo que se generará.</param>
		/// <param name="log">Log con los errores.</param>
		/// <returns>True si se ha generado correctamente, false en caso contrario.</returns>
		private static bool GenerateAllTypes_Internal(ApplicationsWithModes typeToGenerate, ref StringBuilder log)
		{
			bool res = false;
			string modeFolderPath = string.Empty;
			string title = string.Empty;

			// A null log is replaced here, and because it is passed by ref the caller gets the new
			// builder back and can read the failures.
			if (log == null)
			{
				log = new StringBuilder();
			}

			switch (typeToGenerate)
			{
				case ApplicationsWithModes.KM:
					List<CompilationModeEnumForKM> KMTypes = new List<CompilationModeEnumForKM>();
					// This visits every declared value of the enum. Convert.ToInt32 throws if a
					// value does not fit in an int.
					foreach (object type in Enum.GetValues(typeof(CompilationModeEnumForKM)))
					{
						CompilationModeEnumForKM KMType = (CompilationModeEnumForKM)Convert.ToInt32(type);

						// For example, a LAC path of C:\App\Lac gives C:\App\Lac\\..\\KMType\\KM,
						// which GetFullPath collapses to C:\App\KMType\KM. The repeated
						// backslashes are collapsed the same way.
						modeFolderPath = Path.GetFullPath(string.Format(_pathForKM, DLLChecker.GetLACPath() + @"\\..\\", string.Format("{0}Type", "KM"), KMType.ToString()));

						if (!Directory.Exists(modeFolderPath))
						{
							// CreateDirectory also creates any missing parent folders, such as the
							// product folder on its first run.
							Directory.CreateDirectory(modeFolderPath);
						}

						KMTypes.Add(KMType);
						// The list holds only the current edition, so the title depends on that
						// one value alone.
						title = GetTitleFromKMTypes(KMTypes);

						res = CompilationModeReader.WriteCompilationModeKMFromFile(modeFolderPath, KMTypes, title);
						if (!res)
						{
							log.AppendFormat(logFormat, KMType.ToString(), "KM");
							log.AppendLine();
						}

						// Clearing here keeps the next pass to a single edition. Without it, the
						// title rules would see earlier editions too, and the last match would
						// win.
						KMTypes.Clear();
					}

					// This reads res from the final loop pass only.
					if (!res)
					{
						log.AppendFormat(logFormat, "Error Writing title " + NamesOfProducts.KM + " in file.", "KM");
						log.AppendLine();
					}
					break;

				case ApplicationsWithModes.VV:
					List<CompilationModeEnumForVV> VVTypes = new List<CompilationModeEnumForVV>();
					foreach (object type in Enum.GetValues(typeof(CompilationModeEnumForVV)))
					{
						CompilationModeEnumForVV VVType = (CompilationModeEnumForVV)Convert.ToInt32(type);

						modeFolderPath = Path.GetFullPath(string.Format(_pathForVV, DLLChecker.GetLACPath() + @"\\..\\", string.Format("{0}Type", "VV"), VVType.ToString()));

						if (!Directory.Exists(modeFolderPath))
						{
							Directory.CreateDirectory(modeFolderPath);
						}

						VVTypes.Add(VVType);
						title = GetTitleFromVVTypes(VVTypes);

						// A failed write is logged per edition and the loop continues, so one
						// failure does not stop the remaining editions.
						if (!CompilationModeReader.WriteCompilationModeVVFromFile(modeFolderPath, VVTypes, title))
						{
							log.AppendFormat(logFormat, VVType.ToString(), "VV");
							log.AppendLine();
						}

						VVTypes.Clear();
					}
					break;

				case ApplicationsWithModes.RatRhapsody:
					List<CompilationModeEnumForRatRhapsody> RatRhapsodyTypes = new List<CompilationModeEnumForRatRhapsody>();
					foreach (object type in Enum.GetValues(typeof(CompilationModeEnumForRatRhapsody)))
					{
						CompilationModeEnumForRatRhapsody RatRhapsodyType = (CompilationModeEnumForRatRhapsody)Convert.ToInt32(type);

						// This inline format is the same as the KM and VV formats.
						modeFolderPath = Path.GetFullPath(string.Format(@"{0}{1}\\{2}", DLLChecker.GetLACPath() + @"\\..\\", string.Format("{0}Type", "RatRhapsody"), RatRhapsodyType.ToString()));

						if (!Directory.Exists(modeFolderPath))
						{
							Directory.CreateDirectory(modeFolderPath);
						}

						RatRhapsodyTypes.Add(RatRhapsodyType);
						title = GetTitleFromRatRhapsodyTypes(RatRhapsodyTypes);

						if (!CompilationModeReader.WriteCompilationModeRatRhapsodyFromFile(modeFolderPath, RatRhapsodyTypes, title))
						{
							log.AppendFormat(logFormat, RatRhapsodyType.ToString(), "RatRhapsody");
							log.AppendLine();
						}

						RatRhapsodyTypes.Clear();
					}
					break;

				case ApplicationsWithModes.EngineeringStudio:
					List<CompilationModeEnumForEngineeringStudio> EngineeringStudioTypes = new List<CompilationModeEnumForEngineeringStudio>();
					foreach (object type in Enum.GetValues(typeof(CompilationModeEnumForEngineeringStudio)))
					{
						CompilationModeEnumForEngineeringStudio EngineeringStudioType = (CompilationModeEnumForEngineeringStudio)Convert.ToInt32(type);

						modeFolderPath = Path.GetFullPath(string.Format(_pathForEngineeringStudio, DLLChecker.GetLACPath() + @"\\..\\", string.Format("{0}Type", "EngineeringStudio"), EngineeringStudioType.ToString()));

						if (!Directory.Exists(modeFolderPath))
						{
							Directory.CreateDirectory(modeFolderPath);
						}

						EngineeringStudioTypes.Add(EngineeringStudioType);
						title = GetTitleFromEngineeringStudioTypes(EngineeringStudioTypes);

						if (!CompilationModeReader.WriteCompilationModeEngineeringStudioFromFile(modeFolderPath, EngineeringStudioTypes, title))
						{
							log.AppendFormat(logFormat, EngineeringStudioType.ToString(), "EngineeringStudio");
							log.AppendLine();
						}

						EngineeringStudioTypes.Clear();
					}
					break;
			}

			// True only when nothing was appended to the log, so a log passed in with text already
			// in it always makes this return false, even if every write succeeded.
			return log != null ? string.IsNullOrWhiteSpace(log.ToString()) : false;
		}

		/// <summary>
		/// Elimina todo el contenido de un directorio. 
		/// </summary>
		/// <param name="pathDirectoryToDelete">Path del directorio.</param>
		private static void DeleteAllFromDirectory(string pathDirectoryToDelete)
		{
			// A missing directory is not an error; there is simply nothing to delete.
			if (!Directory.Exists(pathDirectoryToDelete)) { return; }

			// Se borran los ficheros.
			string[] files = Directory.GetFiles(pathDirectoryToDelete);
			if (files != null && files.Length != 0)
			{
				foreach (string file in files)
				{
					if (!string.IsNullOrWhiteSpace(file))
					{
						File.Delete(file);
					}
				}
			}

			// Se borran los subdirectorios.
			foreach (string directory in Directory.GetDirectories(pathDirectoryToDelete))
			{
				if (!string.IsNullOrWhiteSpace(directory))
				{
					// The subdirectory is emptied first, because Directory.Delete without the
					// recursive flag throws on a non-empty directory.
					DeleteAllFromDirectory(directory);
					Directory.Delete(directory);
				}
			}
		}

		/// <summary>
		/// Método para devolver un nombre adecuado para el JSON que se generará a partir de un KM.
		/// </summary>
		/// <returns>Nombre del archivo que se generará para el KM.</returns>
		private static string GetTitleFromKMTypes(List<CompilationModeEnumForKM> KMTypes)
		{
			// The checks run in order and a later match overwrites an earlier one, so SVA takes
			// priority over the ZALDATIX and RALSAREN editions, and those take priority over the
			// base KM editions. A null or empty list, or a list that matches nothing, gives an
			// empty string.
			string res = string.Empty;

			if (KMTypes != null && KMTypes.Count > 0)
			{
				if (KMTypes.Contains(CompilationModeEnumForKM.KM) ||
					KMTypes.Contains(CompilationModeEnumForKM.KM_R_Plus) ||
					KMTypes.Contains(CompilationModeEnumForKM.KM_Torvario) ||
					KMTypes.Contains(CompilationModeEnumForKM.KM_Technologic_Preview))
				{
					res = NamesOfProducts.KM;
				}
				if (KMTypes.Contains(CompilationModeEnumForKM.KM_RALSAREN))
				{
					res = NamesOfProducts.KM_RALSAREN;
				}
				if (KMTypes.Contains(CompilationModeEnumForKM.KM_ZALDATIX))
				{
					res = NamesOfProducts.KM_ZALDATIX;
				}
				if (KMTypes.Contains(CompilationModeEnumForKM.SVA))
				{
					res = NamesOfProducts.SVA;
				}
			}

			return res;
		}

		/// <summary>
		/// Método para devolver un nombre adecuado para el JSON que se generará a partir de un VV.
		/// </summary>
		/// <returns>Nombre del archivo que se generará para el VV.</returns>
		private static string GetTitleFromVVTypes(List<CompilationModeEnumForVV> VVTypes)
		{
			// Order matters: when the list holds both an RQA edition and a VV edition, the VV
			// check runs last and wins. A null or empty list gives an empty string.
			string res = string.Empty;

			if (VVTypes != null && VVTypes.Count > 0)
			{
				if (VVTypes.Contains(CompilationModeEnumForVV.VV_RQA_Studio))
				{
					res = NamesOfProducts.RQA;
				}
				if (VVTypes.Contains(CompilationModeEnumForVV.VV) ||
					VVTypes.Contains(CompilationModeEnumForVV.VV_Amass) ||
					VVTypes.Contains(CompilationModeEnumForVV.VV_Technologic_Preview))
				{
					res = NamesOfProducts.VV;
				}
			}

			return res;
		}
		
		/// <summary>
		/// Método para devolver un nombre adecuado para el JSON que se generará a partir de un RatRhapsody.
		/// </summary>
		/// <returns>Nombre del archivo que se generará para el RatRhapsody.</returns>
		private static string GetTitleFromRatRhapsodyTypes(List<CompilationModeEnumForRatRhapsody> RatRhapsodyTypes)
		{
			// A null or empty list, or a list with an edition not covered here, gives an empty
			// string.
			string res = string.Empty;

			if (RatRhapsodyTypes != null && RatRhapsodyTypes.Count > 0)
			{
				if (RatRhapsodyTypes.Contains(CompilationModeEnumForRatRhapsody.RatRhapsody) ||
					RatRhapsodyTypes.Contains(CompilationModeEnumForRatRhapsody.RatRhapsodyPnG))
				{
					res = NamesOfProducts.RATRhapsody;
				}
			}

			return res;
		}
		
		/// <summary>
		/// Método para devolver un nombre adecuado para el JSON que se generará a partir de un EngineeringStudio.
		/// </summary>
		/// <returns>Nombre del archivo que se generará para el EngineeringStudio.</returns>
		private static string GetTitleFromEngineeringStudioTypes(List<CompilationModeEnumForEngineeringStudio> EngineeringStudioTypes)
		{
			// The later checks win, so the combined Lector and technological preview edition takes
			// priority over the others. A null or empty list gives an empty string.
			string res = string.Empty;

			if (EngineeringStudioTypes != null && EngineeringStudioTypes.Count > 0)
			{
				if (EngineeringStudioTypes.Contains(CompilationModeEnumForEngineeringStudio.EngineeringStudio))
				{
					res = NamesOfProducts.EngineeringStudio;
				}
				if (EngineeringStudioTypes.Contains(CompilationModeEnumForEngineeringStudio.EngineeringStudio_Lector))
				{
					res = NamesOfProducts.EngineeringStudio_Lector;
				}
				if (EngineeringStudioTypes.Contains(CompilationModeEnumForEngineeringStudio.EngineeringStudio_TechnologicalPreview))
				{
					res = NamesOfProducts.EngineeringStudio_TechnologicalPreview;
				}
				if (EngineeringStudioTypes.Contains(CompilationModeEnumForEngineeringStudio.EngineeringStudio_LectorAndTechnologicalPreview))
				{
					res = NamesOfProducts.EngineeringStudio_LectorAndTechnologicalPreview;
				}
			}

			return res;
		}
	}
}
