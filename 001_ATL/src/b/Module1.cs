/*
 * Runs registered cleanup callbacks when the application domain unloads or the process exits. The
 * file also declares opaque value types sized to native C++ layouts. The static constructor builds
 * a single ModuleUninitializer, which hooks SingletonDomainUnload to both events. AddHandler
 * pushes callbacks onto the stack that the class inherits. On either event, every pushed callback
 * is invoked, most recently added first. Registration and invocation both take the same static
 * lock, so they never overlap across threads.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;
using System.Collections;
using Microsoft.VisualC;

namespace b
{
    /// <summary>
    /// Inherits System.Collections.Stack, so the instance itself is the handler list. Enumeration
    /// starts at the top, which is why later handlers run first.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter sets lockTaken only once the lock is actually held. The finally block
            // therefore releases the lock only if it was taken, even if Enter is interrupted.
            bool lockTaken = false;
            // Marks the following try as a constrained execution region. The runtime then prepares
            // its finally block in advance, so releasing the lock does not depend on compiling
            // code at that moment.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler's target method now, at registration. Invoking it later
                // during unload then needs no fresh compilation.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        /// <summary>
        /// Runs before any other member of the class is used, so the lock and the single instance
        /// exist before the first AddHandler call.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }
        private static object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// One delegate subscribes to both DomainUnload and ProcessExit. Each time either event
        /// fires, the whole stack runs, because handlers are not removed after they run.
        /// </summary>
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// PrePrepareMethod asks for this method to be prepared ahead of time, so it can run inside
        /// a constrained region at unload.
        /// </summary>
        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Handlers run in reverse order of registration: if A is added and then B, B runs
                // first. An exception from a handler ends the loop and skips the remaining
                // handlers, while the finally blocks still release the lock. A handler that calls
                // AddHandler on the same thread gets past the reentrant lock. However, it changes
                // the stack during enumeration, which makes the next MoveNext throw.
                IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler) enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    // Disposes the enumerator only if it implements IDisposable; otherwise there
                    // is nothing to release.
                    IEnumerator enumerator2 = enumerator;
                    if (enumerator2 is IDisposable)
                    {
                        (enumerator2 as IDisposable).Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

    }

    /// <summary>
    /// Size sets the struct's length to 8 bytes; the single private field does not determine it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, DebugInfoInPDB]
    internal struct LanguageSupport
    {
        private long data;
    }
}

/// <summary>
/// UnsafeValueType marks the type as holding an unmanaged buffer that could be overrun, so the
/// runtime adds stack-protection checks for locals of this type. Size 33 sets its length,
/// independent of the 8-byte field.
/// </summary>
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=33), DebugInfoInPDB, NativeCppClass]
internal struct NativeStateBlock
{
    private long data;
}

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=44), DebugInfoInPDB, NativeCppClass]
internal struct NativeLayoutRecord
{
    private long data;
}

[DebugInfoInPDB, NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=72)]
internal struct NativeExtentBlock
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=20), NativeCppClass, DebugInfoInPDB]
internal struct NativeHandleRecord
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass, DebugInfoInPDB]
internal struct NativeStyleRecord
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=12), NativeCppClass, DebugInfoInPDB]
internal struct NativeHeaderRecord
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB, NativeCppClass]
internal struct NativeIdRecord
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct AcMgObjectFactoryBase
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, DebugInfoInPDB]
internal struct AcRxArxApp
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=16), DebugInfoInPDB, NativeCppClass]
internal struct AcRxClass
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, DebugInfoInPDB]
internal struct AcRxDbxApp
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB]
internal struct AcRxDictionary
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB]
internal struct AcRxDynamicLinker
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, DebugInfoInPDB]
internal struct AcRxObject
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=64), DebugInfoInPDB]
internal struct CAcExtensionModule
{
    private long data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=24), DebugInfoInPDB]
internal struct CBalonNApp
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=4)]
internal struct HINSTANCE__
{
    private int data;
}

[DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct ICLRRuntimeHost
{
    private long data;
}

[DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal struct ICorRuntimeHost
{
    private long data;
}

[DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
internal struct IUnknown
{
    private long data;
}

/// <summary>
/// A 1072-byte block, and the type that Balon.GetImpObj points at. Managed code here only passes
/// its address to Module1 routines and never reads the contents.
/// </summary>
[DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=1072), UnsafeValueType, NativeCppClass]
internal struct TBalon
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, DebugInfoInPDB]
internal struct _ADSSYMBOL_ENTRY
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=24), NativeCppClass, DebugInfoInPDB]
internal struct _DBX_REGISTER_OBJECT_ENTRY
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _EXCEPTION_POINTERS
{
    private long data;
}

/// <summary>
/// 16 bytes, the standard size of a GUID. __s_GUID below has the same size and attributes.
/// </summary>
[DebugInfoInPDB, UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _GUID
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=40), DebugInfoInPDB]
internal struct _RTL_CRITICAL_SECTION
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=16), UnsafeValueType, DebugInfoInPDB, NativeCppClass]
internal struct __s_GUID
{
    private int data;
}

[DebugInfoInPDB, UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=36)]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=20), DebugInfoInPDB]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=36)]
internal struct _s__RTTICompleteObjectLocator2
{
    private int data;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8), DebugInfoInPDB]
internal struct NativeLinkRecord
{
    private long data;
}

[NativeCppClass, DebugInfoInPDB, StructLayout(LayoutKind.Sequential, Size=8)]
internal struct NativeBufferRecord
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, DebugInfoInPDB]
internal struct NativeCookieRecord
{
    private long data;
}

namespace Braviro.Rebar
{
    /// <summary>
    /// An 8-byte opaque block in Braviro.Rebar, with the same layout attributes as the global types
    /// above.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, DebugInfoInPDB]
    internal struct StringToUnicode
    {
        private long data;
    }
}
