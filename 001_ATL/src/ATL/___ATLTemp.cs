using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace ATL
{
    /// <summary>
    /// Opaque native placeholder sized to match the native type; its one field does not describe
    /// the real layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass, DebugInfoInPDB]
    internal struct CAtlComModule
    {
        private long data;
    }

    [StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass, DebugInfoInPDB]
    internal struct _ATL_OBJMAP_ENTRY30
    {
        private long data;
    }
}
