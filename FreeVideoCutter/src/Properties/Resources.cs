/*
 * Loads the up and down images from the assembly's embedded resources. Each property read opens
 * the stream again and decodes a new Image.
 */
namespace FreeVideoCutter.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images embedded from the project's Resources folder.
    /// </summary>
    internal class Resources
    {
        internal static Image down
        {
            get { return Load("down.png"); }
        }

        internal static Image up
        {
            get { return Load("up.png"); }
        }

        private static Image Load(string name)
        {
            return Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("FreeVideoCutter.Resources." + name));
        }
    }
}
