/*
 * Three bitmap properties that each fetch their picture through Section.GetResourceObject, using
 * the class's ResourceManager and resourceCulture.
 */
namespace Resources2
{
    /// <summary>Pictures the form names that the resource class lacks (blank, as every picture here).</summary>
    internal partial class CharTable
    {
        /// <summary>
        /// nameof keeps each lookup key equal to its property name, so renaming a property also
        /// renames the resource it asks for.
        /// </summary>
        internal static global::System.Drawing.Bitmap Graphic08 { get { return Picture(nameof(Graphic08)); } }
        internal static global::System.Drawing.Bitmap Graphic12 { get { return Picture(nameof(Graphic12)); } }
        internal static global::System.Drawing.Bitmap Graphic29 { get { return Picture(nameof(Graphic29)); } }

        static global::System.Drawing.Bitmap Picture(string name)
        {
            return (global::System.Drawing.Bitmap)LANTAVO.Kiris.Section.GetResourceObject<string, global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager>(ResourceManager, name, resourceCulture, '\0', 0);
        }
    }
}
