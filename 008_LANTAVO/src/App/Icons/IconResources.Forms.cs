using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace App.Icons
{
    internal partial class IconResources
    {
        /// <summary>
        /// The images' resource "Ⴗ.ႤႼ" is not in the tree, so an image the assembly does not
        /// carry comes back as a blank 16 x 16 bitmap, one per name, and the forms still open.
        /// </summary>
        private sealed class BlankImages : ResourceManager
        {
            private readonly Dictionary<string, Bitmap> blanks = new Dictionary<string, Bitmap>();

            internal BlankImages(string baseName, Assembly assembly) : base(baseName, assembly)
            {
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                object found = null;
                try
                {
                    found = base.GetObject(name, culture);
                }
                catch (MissingManifestResourceException)
                {
                }
                if (found != null)
                    return found;
                lock (blanks)
                {
                    if (!blanks.TryGetValue(name ?? string.Empty, out Bitmap blank))
                        blanks[name ?? string.Empty] = blank = new Bitmap(16, 16);
                    return blank;
                }
            }
        }
    }
}
