/*
 * Reads or changes current-user registry settings and reports the outcome as the process exit
 * code. The first argument picks the action: "1" flips global camera access between "Deny" and
 * "Allow", and "2" reports whether the precision touchpad is enabled.
 */
using System;
using Microsoft.Win32;

namespace QueryReg
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any other first argument returns from Main without calling Exit, so the process ends
            // with code 0.
            switch (args[0])
            {
                case "1":
                    Environment.Exit(QueryCamera());
                    break;
                case "2":
                    Environment.Exit(QueryPTPTouchpad());
                    break;
                default:
                    break;
            }
        }

        public static int QueryPTPTouchpad()
        {
            RegistryKey registry = Registry.CurrentUser;
            RegistryKey subKey = registry.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\PrecisionTouchPad\Status", true);
            // Without a precision touchpad the status key is absent, and that counts as disabled.
            if (subKey == null)
                return 0;
            int value = (int)subKey.GetValue("Enabled", 0);

            // Any nonzero DWord counts as enabled and maps to exit code 1; a missing value counts
            // as 0.
            if (value == 0)
            {
                subKey.Close();
                registry.Close();
                return 0;
            }
            else
            {
                subKey.Close();
                registry.Close();
                return 1;
            }
        }

        public static int QueryCamera()
        {
            RegistryKey registry = Registry.CurrentUser;
            // CreateSubKey opens the key writable and creates it if it is absent, so on a fresh
            // key the read below yields null.
            RegistryKey subKey = registry.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\DeviceAccess\Global\{E5323777-F976-4f5b-9B55-B94699C46E44}");
            string value = (string)subKey.GetValue("Value");

            // Only an exact "Deny" becomes "Allow" with exit code 1; null, "Allow" or any other
            // text is written as "Deny" with exit code 0.
            if (value == "Deny")
            {
                value = "Allow";
                subKey.SetValue("Value", value);
                subKey.Close();
                registry.Close();
                return 1;
            }
            else
            {
                value = "Deny";
                subKey.SetValue("Value", value);
                subKey.Close();
                registry.Close();
                return 0;
            }
        }
    }
}
