/*
 * Renames a file in place by moving it to a new name inside its current directory.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.IO {
    public static class FileInfoExtensions {
        public static void Rename(this FileInfo fileInfo, string newName) {
            fileInfo.MoveTo(Path.Combine(fileInfo.Directory.FullName, newName));
        }
    }
}
