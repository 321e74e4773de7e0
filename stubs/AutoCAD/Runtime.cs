// Stand-in for the AutoCAD .NET runtime API (Autodesk.AutoCAD.Runtime), written for this project:
// only what the plug-in and its host call. A "native object" here is a unique address handed out by
// the stand-in; the managed wrapper that owns it can be found again with RXObject.Create.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Autodesk.AutoCAD.Runtime
{
    public class DisposableWrapper : IDisposable
    {
        static long lastAddress = 0x10000;
        static readonly Dictionary<IntPtr, DisposableWrapper> live = new Dictionary<IntPtr, DisposableWrapper>();
        IntPtr unmanagedObject;

        protected DisposableWrapper() { }

        protected DisposableWrapper(IntPtr unmanagedPointer, bool autoDelete)
        {
            unmanagedObject = unmanagedPointer;
            if (unmanagedPointer != IntPtr.Zero)
                lock (live) live[unmanagedPointer] = this;
        }

        /// <summary>A new unique native address (the stand-in never dereferences it).</summary>
        public static IntPtr NewAddress() { return new IntPtr(Interlocked.Add(ref lastAddress, 16)); }

        public IntPtr UnmanagedObject { get { return unmanagedObject; } }

        internal static DisposableWrapper Find(IntPtr unmanagedPointer)
        {
            DisposableWrapper w;
            lock (live) live.TryGetValue(unmanagedPointer, out w);
            return w;
        }

        public virtual void Dispose() { }

        public static bool operator ==(DisposableWrapper a, DisposableWrapper b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.unmanagedObject != IntPtr.Zero && a.unmanagedObject == b.unmanagedObject;
        }
        public static bool operator !=(DisposableWrapper a, DisposableWrapper b) { return !(a == b); }
        public override bool Equals(object obj) { return this == obj as DisposableWrapper; }
        public override int GetHashCode() { return unmanagedObject.GetHashCode(); }
    }

    public class RXObject : DisposableWrapper
    {
        protected RXObject() { }
        protected RXObject(IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete) { }

        /// <summary>The managed wrapper of a native object; the stand-in returns the live one.</summary>
        public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            return Find(unmanagedPointer) as RXObject;
        }

        public static RXClass GetClass(Type type) { return RXClass.For(type); }
    }

    /// <summary>Runtime class of a managed type; a class carrying WrapperAttribute is named by it.</summary>
    public class RXClass : RXObject
    {
        static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();
        readonly Type type;

        RXClass(Type type) { this.type = type; }

        static readonly Dictionary<Type, string[]> registered = new Dictionary<Type, string[]>();

        /// <summary>
        /// What a native module's class registration does in AutoCAD: the runtime class of the
        /// wrapped native class takes the given class and DXF names.
        /// </summary>
        public static void Register(Type wrapper, string name, string dxfName)
        {
            lock (registered) registered[wrapper] = new[] { name, dxfName };
        }

        string[] Registered
        {
            get
            {
                string[] names;
                lock (registered) registered.TryGetValue(type, out names);
                return names;
            }
        }

        internal static RXClass For(Type type)
        {
            // A wrapper's static constructor is where its module registers the class.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            lock (classes)
            {
                RXClass c;
                if (!classes.TryGetValue(type, out c)) classes[type] = c = new RXClass(type);
                return c;
            }
        }

        public string Name
        {
            get
            {
                var w = (WrapperAttribute)Attribute.GetCustomAttribute(type, typeof(WrapperAttribute), false);
                string name;
                if (Registered != null) return Registered[0];
                return w != null ? w.WrappedClass : IsApiType && classNames.TryGetValue(type.Name, out name) ? name : "AcDb" + type.Name;
            }
        }

        bool IsApiType { get { return type.Namespace != null && type.Namespace.StartsWith("Autodesk.AutoCAD", StringComparison.Ordinal); } }

        // AutoCAD's names where they are not "AcDb" + the managed name, or the upper-cased managed name.
        static readonly Dictionary<string, string> classNames = new Dictionary<string, string> { { "DBText", "AcDbText" }, { "AttributeReference", "AcDbAttribute" } };
        static readonly Dictionary<string, string> dxfNames = new Dictionary<string, string>
        {
            { "Polyline", "LWPOLYLINE" }, { "BlockReference", "INSERT" }, { "DBText", "TEXT" }, { "Table", "ACAD_TABLE" },
            { "RotatedDimension", "DIMENSION" }, { "AttributeDefinition", "ATTDEF" }, { "AttributeReference", "ATTRIB" }
        };

        public string DxfName
        {
            get
            {
                var w = (WrapperAttribute)Attribute.GetCustomAttribute(type, typeof(WrapperAttribute), false);
                string name;
                if (Registered != null) return Registered[1];
                return w != null ? w.WrappedClass.ToUpperInvariant() : IsApiType && dxfNames.TryGetValue(type.Name, out name) ? name : type.Name.ToUpperInvariant();
            }
        }

        public bool IsDerivedFrom(RXClass other) { return other.type.IsAssignableFrom(type); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string wrappedClass) { WrappedClass = wrappedClass; }
        public string WrappedClass { get; private set; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags { Modal = 0 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) { GlobalName = globalName; }
        public string GlobalName { get; private set; }
    }

    public enum ErrorStatus
    {
        NotImplementedYet = 2, InvalidInput = 5, KeyNotFound = 33, DuplicateKey = 34, NullObjectId = 49,
        WasErased = 85, FileNotFound = 122, NotApplicable = 4
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base("e" + errorStatus) { }
        public Exception(ErrorStatus errorStatus, string message) : base(message) { }
    }
}
