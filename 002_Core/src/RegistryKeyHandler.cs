/*
 * Finds which program opens .mdzip files and prints it to the console. It follows the extension's
 * key in HKEY_CLASSES_ROOT to its ProgID, then reads that ProgID's open command.
 */
using Microsoft.Win32;
using System;

namespace Core
{
    public class RegistryKeyHandler
    {
        public static void Main()

        {
            // Asociation between the .mdzip file extension and its associated program

            string extension = ".mdzip";
            // OpenSubKey returns null when the extension has no key, which leads to the message in
            // the else branch.
            using (RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if(regKey != null)
                {
                    // The unnamed default value of the extension key holds the ProgID; if it is
                    // absent, the method returns without printing anything.
                    var value = regKey.GetValue(null);
                    if (value == null)
                        return;

                    string progId = value.ToString();

                    // Gets associated program
                    using (RegistryKey progKey = Registry.ClassesRoot.OpenSubKey(progId + @"\shell\open\command"))
                    {
                        // If the ProgID has no shell\open\command key, nothing is printed.
                        if (progKey != null)
                        {
                            var value2 = progKey.GetValue(null);
                              if (value2 != null) 
                                {
                                    // The default value of the open command key is the command
                                    // line used to open the file.
                                    string associatedProgram  = value2.ToString();
                                    Console.WriteLine("El programa asociado al archivo " + extension + " es: " + associatedProgram);
                                }
                                else
                                {
                                    Console.WriteLine("No se pudo encontrar la ruta del ejecutable asociado al archivo.");
                                }
                            
                        }
                    }
                }
                else
                {
                    // No se encontró ninguna asociación para esta extensión de archivo
                    Console.WriteLine("No se encontró una asociación para esta extensión de archivo.");
                }
                
            }
        }
    }
}
