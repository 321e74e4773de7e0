internal sealed partial class AssemblyResolver {
    internal sealed partial class AssemblyResolver2 {
        /// <summary>
        /// Scales every component of the vector by factor.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Autodesk.AutoCAD.Geometry.Vector3d ScaleVector(Autodesk.AutoCAD.Geometry.Vector3d vector, double factor, short key1, short key2)
        {
            // For example, (1, 2, 0) times 2 gives (2, 4, 0).
            return vector * factor;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool ApplyElevationSymbol<T0>(Autodesk.AutoCAD.Geometry.Point3d point, T0 label, int key1, int key2) where T0 : class
        {
            // The label must be a string or null at run time, because any other class type makes
            // this cast throw InvalidCastException.
            return Utils.addElevationSymbol(point, (string)(object)label);
        }
    }
}
