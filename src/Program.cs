/*
 * Scans the command-line arguments for ones shaped like /u=id, and for each one runs msiexec from
 * the system folder with /x on that id, with any double quotes removed.
 */
using System;

namespace CodeUpdaterUninstall
{
    class Program
    {
        static void Main(string[] args)
        {
            string argument;
            string[] parts;
            string productid;
            string systemFolder;
            System.Diagnostics.Process process;

            foreach (var s in args)
            {
                argument = s;

                // A count of 2 keeps any later '=' inside the id; an argument without '=' gives
                // one part and is skipped.
                parts = argument.Split('=', 2);

                // Lowercasing makes /U match too.
                if (parts[0].ToLower() == "/u" && parts.Length > 1)
                {
                    productid = parts[1].Replace("\"", "");

                    systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);

                    process = new System.Diagnostics.Process();

                    process.StartInfo.FileName = systemFolder + "\\msiexec.exe";
                    process.StartInfo.Arguments = " /x \"" + productid + "\"";
                    // Awaited, so several /u arguments uninstall one after another, in the order given.
                    process.Start();
                    process.WaitForExit();
                }
            }

        }
    }
}
