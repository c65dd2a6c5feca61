/*
 * Popup animation that fades the background through the base class while sliding the content
 * between an offset from GetTopOffset and its resting vertical position. Preparing records the
 * resting TranslationY and hides the page. Appearing moves the content to the offset, shows the
 * page and slides it back. Disappearing slides it out, and Disposing restores the saved position
 * and visibility. The single field holding the resting position is shared across these calls, so
 * they expect that order for one popup at a time.
 */
using Rg.Plugins.Popup.Animations.Base;
using Rg.Plugins.Popup.Pages;

using System.Threading.Tasks;

using Xamarin.Forms;

namespace Demo.Animations
{
    class UserAnimation : FadeBackgroundAnimation
    {
        /// <summary>
        /// Resting TranslationY of the content, written in Preparing and Disappearing and read when
        /// sliding in and when disposing.
        /// </summary>
        double _defaultTranslationY;

        public UserAnimation()
        {
            // Both directions last 300; ease-out slows the slide in as it arrives, and ease-in
            // speeds up the slide out.
            DurationIn = DurationOut = 300;
            EasingIn = Easing.CubicOut;
            EasingOut = Easing.CubicIn;
        }

        public override void Preparing(View content, PopupPage page)
        {
            base.Preparing(content, page);
            // The page stays hidden until Appearing has moved the content to its offset, so it is
            // not drawn at rest first.
            page.IsVisible = false;
            if (content == null)
                return;
            _defaultTranslationY = content.TranslationY;
        }

        public override void Disposing(View content, PopupPage page)
        {
            base.Disposing(content, page);
            page.IsVisible = true;
            if (content == null)
                return;
            content.TranslationY = _defaultTranslationY;
        }

        public override async Task Appearing(View content, PopupPage page)
        {
            var tasks = new System.Collections.Generic.List<Task> { base.Appearing(content, page) };
            if (content != null)
            {
                var offset = GetTopOffset(content, page);
                content.TranslationY = offset;
                tasks.Add(content.TranslateTo(content.TranslationX, _defaultTranslationY, DurationIn, EasingIn));
            }

            // The page is shown only after the content sits at the offset; the fade and slide then
            // run together and the method finishes when both complete.
            page.IsVisible = true;
            await Task.WhenAll(tasks);
        }

        public override async Task Disappearing(View content, PopupPage page)
        {
            var tasks = new System.Collections.Generic.List<Task> { base.Disappearing(content, page) };
            if (content != null)
            {
                // Disposing later restores TranslationY from this.
                _defaultTranslationY = content.TranslationY;
                var offset = GetTopOffset(content, page);
                tasks.Add(content.TranslateTo(content.TranslationX, offset, DurationOut, EasingOut));
            }

            await Task.WhenAll(tasks);
        }
    }
}
