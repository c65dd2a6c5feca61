/*
 * Stand-in for the FFImageLoading.Forms package (Xamarin.FFImageLoading.Forms): CachedImage, an
 * image view whose loading and caching are the platform's work; here it is a plain Forms image.
 */
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
