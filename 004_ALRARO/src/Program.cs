/*
 * Builds a driver-install command line for cmd.exe, chosen by whether the OS is 64-bit and by its
 * version number, and pipes it into a hidden shell. The shell's output, the command, the program
 * path and the OS version are then written to DI.txt, first in the working directory and then in a
 * directory derived from the executable path.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using JCS;
namespace ALRARO{
    class Program
    {
        static void Main(string[] args)
        {
            Process p = new Process();
            ProcessStartInfo pInfo = new ProcessStartInfo();
            pInfo.FileName = "cmd.exe";
            pInfo.WindowStyle = ProcessWindowStyle.Hidden;
            pInfo.RedirectStandardInput = true;
            pInfo.RedirectStandardOutput = true;
            pInfo.CreateNoWindow = true;
            pInfo.UseShellExecute = false;
            p.StartInfo = pInfo;
            p.Start();
            // The executable path from argument zero loses its last 7 characters, gets "Drivers\"
            // appended, and opens with a quote so the command survives spaces.
            string driversPath ="\"" + Environment.GetCommandLineArgs()[0].Remove(Environment.GetCommandLineArgs()[0].Length - 7) + "Drivers\\";
            string DI="";
            // Substring(3) keeps everything after the first three characters of the bitness text,
            // so only text ending exactly "64" after those selects dpinst64.
            if (OSVersionInfo.OSBits.ToString().Substring(3) == "64")
            {
                DI += driversPath + "dpinst64.exe\" /PATH ";
            }
            else
            {
                DI +=driversPath + "dpinst.exe\" /PATH ";
            }
            // Version 5.x also inserts /LM before /PATH. Any unlisted version leaves the command
            // ending at "/PATH " with no folder.
            switch (OSVersionInfo.MajorVersion + "." + OSVersionInfo.MinorVersion)
            {
                case ("5.1"):
                case ("5.2"):
                    { DI = DI.Replace("/PATH ", "/LM /PATH ") + driversPath + "XP-Vista-7\""; break; }
                case ("6.0"):
                case ("6.1"):
                    { DI += driversPath + "XP-Vista-7\""; break; }
                case ("6.2"):
                case ("6.3"):
                case ("10.0"):
                    { DI += driversPath + "8-10\""; break; }
                 default:
                    {  break; }
            }
            p.StandardInput.WriteLine(DI);
            p.StandardInput.Flush();
            // Closing stdin lets cmd exit after the command, so ReadToEnd can return.
            p.StandardInput.Close();
            string output = p.StandardOutput.ReadToEnd();
            try
            {
                System.IO.File.WriteAllText(".\\DI.txt",output+" \r\n"+DI +" \r\n"+ Environment.GetCommandLineArgs()[0]+" \r\n"+OSVersionInfo.MajorVersion+"."+OSVersionInfo.MinorVersion); 
            }
            catch { }
            try
            {
                string d = "";
                // Splitting on backslashes and rejoining rebuilds the truncated path with a
                // trailing backslash.
                for (int i = 0; i < Environment.GetCommandLineArgs()[0].Remove(Environment.GetCommandLineArgs()[0].Length - 8).Split('\\').Length; i++)
                {
                    d += (Environment.GetCommandLineArgs()[0].Remove(Environment.GetCommandLineArgs()[0].Length - 8).Split('\\')[i]+"\\");
                }
                System.IO.File.WriteAllText(d+"DI.txt", output + " \r\n" + DI + " \r\n" + Environment.GetCommandLineArgs()[0] + " \r\n" + OSVersionInfo.MajorVersion + "."  + OSVersionInfo.MinorVersion);
            }
            catch{}
            // This wait comes after ReadToEnd, so the output has already been drained.
            p.WaitForExit();
            }
   
}
}
