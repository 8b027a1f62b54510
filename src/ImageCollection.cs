/*
 * Supplies the tree's image list, in which each named constant is the index of its image. The
 * constructor adds one blank 16x16 bitmap for every index from 0 to imageIndexUserRemoved.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// The tree's icons and their indexes. The art is missing, so every image is a blank 16x16
    /// placeholder.
    /// </summary>
    public class ImageCollection
    {
        public const int imageIndexFile          = 0;
        public const int imageIndexXml           = 1;
        public const int imageIndexFolderEmpty   = 2;
        public const int imageIndexFolderFull    = 3;
        public const int imageIndexFolderRemoved = 4;
        public const int imageIndexRule          = 5;
        public const int imageIndexRuleRemoved   = 6;
        public const int imageIndexFileRemoved   = 7;
        public const int imageIndexText          = 8;
        public const int imageIndexCustomer      = 9;
        public const int imageIndexServer        = 10;
        public const int imageIndexRuleSet       = 11;
        public const int imageIndexOverriden     = 12;
        public const int imageIndexOverrider     = 13;
        public const int imageIndexUser          = 14;
        public const int imageIndexUserRemoved   = 15;

        private ImageList _images = new ImageList();

        public ImageCollection()
        {
            _images.ImageSize = new Size(16, 16);
            // Adds images in index order, so position i matches the constant with value i. A
            // constant above 15 needs this bound raised, or its index will point past the list.
            for (int i = 0; i <= imageIndexUserRemoved; i++)
                _images.Images.Add(new Bitmap(16, 16));
        }

        public ImageList Images
        {
            get { return _images; }
        }
    }
}
