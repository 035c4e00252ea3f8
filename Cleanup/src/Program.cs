/*
 * Deletes each DLL in the program's own base directory, not subfolders, unless its file name
 * contains SKGL.
 */
using System;
using System.IO;
using System.Linq;

namespace Cleanup {
    internal class Program {
        static void Main(string[] args) {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            foreach (var dll in dir.EnumerateFiles("*.dll")) {
                // Contains compares case-sensitively, so a lowercase skgl name is deleted too.
                if (!dll.Name.Contains(@"SKGL")) {
                    dll.Delete();
                }
            }
        }
    }
}
