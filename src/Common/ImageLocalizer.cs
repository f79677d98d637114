using System.Drawing;
using System.Reflection;
using System.Resources;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// Looks up images by name in one assembly's resources.
    /// </summary>
    public class ImageLocalizer
    {
        readonly ResourceManager resourceImages;

        public ImageLocalizer(string baseName, Assembly assembly)
        {
            this.resourceImages = new ResourceManager(baseName, assembly);
        }

        /// <summary>
        /// Gets an image from the resources of the given assembly.
        /// </summary>
        /// <param name="lookup">The look tag of the image</param>
        /// <returns>The image as a Bitmap</returns>
        public Bitmap GetImage(string lookup)
        {
            // Returns null when the name is missing or the resource is not a Bitmap.
            return this.resourceImages.GetObject(lookup) as Bitmap;
        }
    }
}
