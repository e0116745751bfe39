/*
 * Installs the application into a folder under the current user's roaming AppData, then puts a
 * shortcut to it on the desktop, logging each step to the console. It first picks a runtime flavor
 * from the CLR version, then builds the folder tree. Next it writes each embedded resource to its
 * file, where the runtime choice only selects the executable and Json library builds. It then
 * links the desktop shortcut to the executable it just wrote and waits for input. No step is
 * wrapped in error handling, so any IO or COM failure ends the run where it happens.
 */
using System;
using IO = System.IO;

namespace Nortazo.DataTransfer.Setup
{
    class Program
    {
        static void Main(string[] args)
        {
            // Environment.Version is the CLR version, not the framework version. Under .NET 3.5 it
            // is 2.0.50727, which is below 3.6, so this stays true. Under .NET 4.x it is 4.0 or
            // higher, which is above 3.6, so the flag becomes false.
            bool isNet35 = true;
            if (Environment.Version > new Version(3, 6))
            {
                isNet35 = false;
            }

            Console.WriteLine("Start setup");

            // The root for all later paths. It is built by string concatenation, so it relies on
            // the backslash separator.
            var APP_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Nortazo.DataTransfer";
            // CreateDirectory would also succeed on an existing folder. This check only keeps the
            // log message from appearing when nothing was created.
            if(!IO.Directory.Exists(APP_PATH))
            {
                IO.Directory.CreateDirectory(APP_PATH);
                Console.WriteLine("Create Directory " + APP_PATH);
            }

            string language_path = IO.Path.Combine(APP_PATH, "Language");
            if(!IO.Directory.Exists(language_path))
            {
                IO.Directory.CreateDirectory(language_path);
                Console.WriteLine("Create Directory " + language_path);
            }

            string drivers_path = IO.Path.Combine(APP_PATH, "USB Driver");
            if (!IO.Directory.Exists(drivers_path))
            {
                IO.Directory.CreateDirectory(drivers_path);
                Console.WriteLine("Create Directory " + drivers_path);
            }

            // Every directory must exist before the file writes below, because WriteAllBytes does
            // not create missing folders.
            string windows_drivers_path = IO.Path.Combine(drivers_path, "Windows 7");
            if (!IO.Directory.Exists(windows_drivers_path))
            {
                IO.Directory.CreateDirectory(windows_drivers_path);
                Console.WriteLine("Create Directory " + windows_drivers_path);
            }

            string drivers_x32_path = IO.Path.Combine(windows_drivers_path, "32Bit");
            if (!IO.Directory.Exists(drivers_x32_path))
            {
                IO.Directory.CreateDirectory(drivers_x32_path);
                Console.WriteLine("Create Directory " + drivers_x32_path);
            }

            string drivers_x64_path = IO.Path.Combine(windows_drivers_path, "64Bit");
            if (!IO.Directory.Exists(drivers_x64_path))
            {
                IO.Directory.CreateDirectory(drivers_x64_path);
                Console.WriteLine("Create Directory " + drivers_x64_path);
            }

            //intsall USB Drivers Installer
            Console.WriteLine("Install File: " + IO.Path.Combine(drivers_path, "USB Drivers Installer.exe"));
            // WriteAllBytes replaces any existing file, so running setup again overwrites earlier
            // installs, including config.xml.
            IO.File.WriteAllBytes(IO.Path.Combine(drivers_path, "USB Drivers Installer.exe"), Properties.Resources.NET35_USB_Drivers_Installer);

            //install optousb64.exe
            Console.WriteLine("Install File: " + IO.Path.Combine(drivers_x64_path, "optousb64.exe"));
            IO.File.WriteAllBytes(IO.Path.Combine(drivers_x64_path, "optousb64.exe"), Properties.Resources.NET35_optousb64);

            //install optousb32.exe
            Console.WriteLine("Install File: " + IO.Path.Combine(drivers_x32_path, "optousb32.exe"));
            IO.File.WriteAllBytes(IO.Path.Combine(drivers_x32_path, "optousb32.exe"), Properties.Resources.NET35_optousb32);

            //install de-DE.lang
            Console.WriteLine("Install File: " + IO.Path.Combine(language_path, "de-DE.lang"));
            IO.File.WriteAllBytes(IO.Path.Combine(language_path, "de-DE.lang"), Properties.Resources.de_DE);

            //install de-DE.products
            Console.WriteLine("Install File: " + IO.Path.Combine(language_path, "de-DE.products"));
            IO.File.WriteAllBytes(IO.Path.Combine(language_path, "de-DE.products"), Properties.Resources.de_DE1);

            //install en.lang
            Console.WriteLine("Install File: " + IO.Path.Combine(language_path, "en.lang"));
            IO.File.WriteAllBytes(IO.Path.Combine(language_path, "en.lang"), Properties.Resources.en);

            //install en.products
            Console.WriteLine("Install File: " + IO.Path.Combine(language_path, "en.products"));
            IO.File.WriteAllBytes(IO.Path.Combine(language_path, "en.products"), Properties.Resources.en1);

            //install Anwendungsdokumentation_Nortazo_DataTransfer.pdf
            Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Anwendungsdokumentation_Nortazo_DataTransfer.pdf"));
            IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Anwendungsdokumentation_Nortazo_DataTransfer.pdf"), Properties.Resources.NET35_Anwendungsdokumentation_HK_DataTransfer);

            //install config.xml
            Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "config.xml"));
            // Text resources go through WriteAllText and binary ones through WriteAllBytes,
            // following the type each resource exposes.
            IO.File.WriteAllText(IO.Path.Combine(APP_PATH, "config.xml"), Properties.Resources.config);

            //install Csp2.dll
            Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Csp2.dll"));
            IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Csp2.dll"), Properties.Resources.NET35_Csp2);

            //install info.rtf
            Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "info.rtf"));
            IO.File.WriteAllText(IO.Path.Combine(APP_PATH, "info.rtf"), Properties.Resources.NET35_info);

            // Only the executable and the Json library with its XML file differ between the two
            // runtime branches. Both branches write to the same file names.
            if (isNet35)
            {
                //install Nortazo DataTransfer.exe
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Nortazo DataTransfer.exe"));
                IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Nortazo DataTransfer.exe"), Properties.Resources.NET35_Nortazo_DataTransfer);

                //install Newtonsoft.Json.dll
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Newtonsoft.Json.dll"));
                IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Newtonsoft.Json.dll"), Properties.Resources.NET35_Newtonsoft_Json);

                //Install file Newtonsoft.Json.xml
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Newtonsoft.Json.xml"));
                IO.File.WriteAllText(IO.Path.Combine(APP_PATH, "Newtonsoft.Json.xml"), Properties.Resources.NET35_Newtonsoft_Json1);
            }
            else
            {
                //install Nortazo DataTransfer.exe
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Nortazo DataTransfer.exe"));
                IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Nortazo DataTransfer.exe"), Properties.Resources.NET4_Nortazo_DataTransfer);

                //install Newtonsoft.Json.dll
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Newtonsoft.Json.dll"));
                IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Newtonsoft.Json.dll"), Properties.Resources.NET4_Newtonsoft_Json);

                //Install file Newtonsoft.Json.xml
                Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Newtonsoft.Json.xml"));
                IO.File.WriteAllText(IO.Path.Combine(APP_PATH, "Newtonsoft.Json.xml"), Properties.Resources.NET4_Newtonsoft_Json1);
            }

            
            //install Opticon.csp2.net.dll
            Console.WriteLine("Install File: " + IO.Path.Combine(APP_PATH, "Opticon.csp2.net.dll"));
            // This file is written from the same resource on either runtime.
            IO.File.WriteAllBytes(IO.Path.Combine(APP_PATH, "Opticon.csp2.net.dll"), Properties.Resources.NET35_Opticon_csp2_net);

            //create desktop shortcut

            Console.WriteLine("Create desktop shortcut");
            var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // Creating WshShell starts the COM scripting host. The call fails if that component is
            // not registered.
            var shell = new IWshRuntimeLibrary.WshShell();
            // CreateShortcut returns a plain object that must be cast to IWshShortcut. The
            // shortcut exists only in memory until Save.
            IWshRuntimeLibrary.IWshShortcut shortCut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(desktopPath + @"\Nortazo DataTransfer.lnk");

            // The working directory is the install root, so the program starts next to config.xml
            // and the language folder.
            shortCut.WorkingDirectory = APP_PATH;
            shortCut.TargetPath = IO.Path.Combine(APP_PATH, "Nortazo DataTransfer.exe");
            // Save writes the .lnk file and replaces any shortcut with the same name on the
            // desktop.
            shortCut.Save();

            Console.WriteLine();
            Console.WriteLine("Installation complete. Press enter to continue.");
            // Console.Read blocks until input arrives, so the window stays open for the user to
            // read the log.
            Console.Read();
        }
    }
}
