/*
 * Stand-in for the FFImageLoading.Svg.Forms package (Xamarin.FFImageLoading.Svg.Forms): an SVG
 * file as an image source, and the image view that shows one. Drawing the SVG is the platform's
 * work; here the source keeps the file name.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgImageSource : ImageSource
    {
        public string File { get; set; }

        public override string ToString() => File;

        public static new SvgImageSource FromFile(string file)
        {
            return new SvgImageSource { File = file };
        }
    }

    public class SvgCachedImage : CachedImage
    {
    }
}
