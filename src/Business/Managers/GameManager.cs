/*
 * Finds the game process and checks its version and load state through raw memory reads at fixed
 * addresses. CheckProcessAndGame must run first, since it sets the process that every read through
 * ProcessManager uses.
 */
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Daltevel.FMSearch.Business.Managers
{
    /// <summary>
    /// Version 11.3.0 keeps its data at fixed addresses.
    /// </summary>
    public class GameManager
    {
        public const string Version = "11.3.0";
        public const int VersionAddress = 0x10000000;
        public const int DateAddress = 0x10000010;
        public const int ObjectAddress = 0x10000014;
        public const int DatabaseAddress = 0x10000018;

        public bool CheckProcessAndGame()
        {
            // Among several fm processes the first one returned is taken; with none, FMProcess
            // becomes null.
            ProcessManager.FMProcess = Process.GetProcessesByName("fm").FirstOrDefault();

            return ProcessManager.FMProcess != null && this.GetCurrentFMVersion() == Version;
        }

        /// <summary>
        /// The database address stays 0 while no saved game is loaded.
        /// </summary>
        public bool FMLoaded()
        {
            return ProcessManager.ReadInt32(DatabaseAddress) != 0;
        }

        public string GetCurrentFMVersion()
        {
            // The 16 bytes are cut at the first NUL, so "11.3.0" followed by zeros gives "11.3.0".
            return Encoding.ASCII.GetString(ProcessManager.ReadBytes(VersionAddress, 16)).Split('\0')[0];
        }
    }
}
