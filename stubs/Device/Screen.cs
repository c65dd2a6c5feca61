/*
 * Stand-in for the phone's screen and what a finger does on it. The screen is the page on top (with the side
 * menu when it is open, the popups above it and any dialog), printed as text: its title, its
 * toolbar items, then each visible element in tree order: labels, [buttons], name=text of entries,
 * name=on|off of switches, pickers, the rows of lists and carousels with their index, tappable
 * or named images and a page's background image as (file), a web view's address and QR codes. An element is named by its x:Name (XAML
 * sets StyleId to it) or else by the page field that holds it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DLToolkit.Forms.Controls;
using PanCardView;
using PanCardView.Enums;
using Rg.Plugins.Popup.Services;
using SwipeCards.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms;

namespace PhoneStandIn
{
    public sealed partial class Phone
    {
        string Screen()
        {
            if (thread.TopActivity == null || Xamarin.Forms.Application.Current?.MainPage == null)
                return "(the app is closed)\n";
            var chain = Chain();
            var lines = new List<string> { "== " + (chain.Select(p => p.Title).LastOrDefault(t => !string.IsNullOrEmpty(t)) ?? chain.Last().GetType().Name) + " ==" };
            var toolbar = chain.SelectMany(p => p.ToolbarItems).Select(t => "[" + (string.IsNullOrEmpty(t.Text) ? File(t.IconImageSource) : t.Text) + "]").ToList();
            if (toolbar.Count > 0)
                lines.Add(string.Join(" ", toolbar));
            Draw(chain.Last(), lines, false);
            foreach (var popup in PopupNavigation.Instance.PopupStack)
            {
                lines.Add("-- popup " + popup.GetType().Name + " --");
                Draw(popup, lines, false);
            }
            foreach (var dialog in thread.Dialogs)
            {
                lines.Add("-- " + dialog.Title + " --");
                if (!string.IsNullOrEmpty(dialog.Message))
                    lines.Add(dialog.Message);
                lines.Add(string.Join(" ", dialog.Buttons.Select(b => "[" + b + "]")));
            }
            return string.Join("\n", lines) + "\n";
        }

        /// <summary>
        /// Adds the element's lines (inside a row: its texts) to lines.
        /// </summary>
        void Draw(Element element, List<string> lines, bool inRow)
        {
            // Only IsVisible hides anything here. An element with no size, zero opacity, covered
            // by another or scrolled out of view is still printed, though a phone's screen would
            // not show it.
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            if (element is Page page && page.BackgroundImageSource != null)
                lines.Add("(" + File(page.BackgroundImageSource) + ")");
            switch (element)
            {
                case ZXingBarcodeImageView qr:
                    lines.Add("[qr] " + qr.BarcodeValue);
                    return;
                case CardsView cards:
                    Items(cards, cards.ItemsSource, cards.ItemTemplate, cards.SelectedIndex, lines, inRow);
                    return;
                case CardStackView stack:
                    Items(stack, stack.ItemsSource?.Cast<object>().Skip(stack.TopIndex).ToList(), stack.ItemTemplate, -1, lines, inRow);
                    return;
                case FlowListView flow:
                    Items(flow, flow.FlowItemsSource, flow.FlowColumnTemplate, -1, lines, inRow);
                    return;
                case ListView list:
                    if (list.Header is Element header)
                        Draw(header, lines, inRow);
                    Rows(list, lines, inRow);
                    if (list.Footer is Element footer)
                        Draw(footer, lines, inRow);
                    return;
                case WebView web:
                    lines.Add("web " + (((FormsAppCompatActivity)thread.TopActivity).GetUrl(web) ?? "(blank)"));
                    return;
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    if (!string.IsNullOrEmpty(text))
                        lines.Add(text);
                    return;
                case Button button:
                    lines.Add("[" + button.Text + "]");
                    return;
                case ImageButton imageButton:
                    lines.Add("[" + File(imageButton.Source) + "]");
                    return;
                case InputView input:
                    lines.Add(Name(input) + "=" + input.Text);
                    return;
                case Switch toggle:
                    lines.Add(Name(toggle) + "=" + (toggle.IsToggled ? "on" : "off"));
                    return;
                case CheckBox check:
                    lines.Add(Name(check) + "=" + (check.IsChecked ? "on" : "off"));
                    return;
                case Picker picker:
                    lines.Add(Name(picker) + "=" + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "") + " (" + string.Join(" | ", picker.Items) + ")");
                    return;
                case Image image:
                    // An image that has no name, no tap gesture and is not inside a row is left
                    // out of the text, though the phone would still draw it.
                    if (inRow || !string.IsNullOrEmpty(image.StyleId) || image.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                        lines.Add("(" + File(image.Source) + ")");
                    return;
            }
            if (element is Layout layout && BindableLayout.GetItemsSource(layout) != null)
            {
                var children = layout.Children.OfType<View>().ToList();
                lines.Add(Name(layout) + ":");
                for (int i = 0; i < children.Count; i++)
                    lines.Add("  " + i + ": " + Texts(children[i]));
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Draw(child, lines, inRow);
        }

        string Texts(Element element)
        {
            var texts = new List<string>();
            Draw(element, texts, true);
            return string.Join(" | ", texts);
        }

        void Items(View view, IList items, DataTemplate template, int selected, List<string> lines, bool inRow)
        {
            lines.Add(Name(view) + ":");
            // Every item of the source is printed, and the star marks the selected one, where a
            // carousel on a phone shows only part of its items at once.
            for (int i = 0; i < (items?.Count ?? 0); i++)
                lines.Add((i == selected ? "* " : "  ") + i + ": " + Texts(ItemView(view, items[i], template)));
        }

        /// <summary>
        /// The view a carousel, card stack or flow list draws for an item.
        /// </summary>
        static Element ItemView(View owner, object item, DataTemplate template)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, owner);
            var content = template?.CreateContent() as Element;
            if (content == null)
                return new Label { Text = item?.ToString() };
            if (content is ViewCell cell)
                content = cell.View;
            content.BindingContext = item;
            content.Parent = owner;
            return content;
        }

        /// <summary>
        /// The rows of a list view (flat, group by group when grouped), as the list realizes them.
        /// </summary>
        static List<(int Group, int Index, Cell Cell)> Cells(ListView list)
        {
            var rows = new List<(int, int, Cell)>();
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < templated.Count; i++)
                    rows.Add((-1, i, templated[i]));
                return rows;
            }
            for (int g = 0; g < templated.Count; g++)
            {
                var group = templated.GetGroup(g);
                rows.Add((g, -1, group.HeaderContent));
                for (int i = 0; i < group.Count; i++)
                    rows.Add((g, i, group[i]));
            }
            return rows;
        }

        void Rows(ListView list, List<string> lines, bool inRow)
        {
            lines.Add(Name(list) + ":");
            int index = 0;
            foreach (var row in Cells(list))
            {
                if (row.Index < 0)
                    lines.Add("  -- " + CellTexts(row.Cell) + " --");
                else
                    lines.Add("  " + index++ + ": " + CellTexts(row.Cell));
            }
        }

        string CellTexts(Cell cell)
        {
            switch (cell)
            {
                case TextCell text:
                    return string.Join(" | ", new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)));
                case SwitchCell toggle:
                    return toggle.Text + "=" + (toggle.On ? "on" : "off");
                case EntryCell entry:
                    return entry.Label + "=" + entry.Text;
                case ViewCell view:
                    return view.View == null ? "" : Texts(view.View);
                default:
                    return "";
            }
        }

        static string File(ImageSource source)
        {
            switch (source)
            {
                case null:
                    return "";
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri == null ? "" : Path.GetFileName(uri.Uri.AbsolutePath);
                default:
                    return source.ToString();
            }
        }

        /// <summary>
        /// The element's x:Name, else the name of the field of its page that holds it, else its
        /// class name.
        /// </summary>
        static string Name(Element element)
        {
            if (!string.IsNullOrEmpty(element.StyleId))
                return element.StyleId;
            for (var owner = element.Parent; owner != null; owner = owner.Parent)
            {
                var field = owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(f => f.GetValue(owner) == element);
                if (field != null)
                    return field.Name;
            }
            return element.GetType().Name;
        }

        /// <summary>
        /// The visible elements under root, in tree order.
        /// </summary>
        static IEnumerable<Element> Elements(Element root)
        {
            if (root is VisualElement visual && !visual.IsVisible)
                yield break;
            yield return root;
            var children = ((IElementController)root).LogicalChildren.AsEnumerable();
            if (root is ListView list)
                children = new[] { list.Header, list.Footer }.OfType<Element>().Except(children).Concat(children);
            foreach (var child in children)
            {
                foreach (var element in Elements(child))
                    yield return element;
            }
        }

        /// <summary>
        /// The element under root that a word names: its x:Name, a button's or label's text, or an
        /// image's file.
        /// </summary>
        static Element Find(Element root, string word)
        {
            var elements = Elements(root).ToList();
            return elements.FirstOrDefault(e => Name(e) == word)
                ?? elements.FirstOrDefault(e => e is Button b && b.Text == word)
                ?? elements.FirstOrDefault(e => e is Label l && (l.Text ?? (l.FormattedText == null ? null : string.Concat(l.FormattedText.Spans.Select(s => s.Text)))) == word)
                ?? elements.FirstOrDefault(e => e is Image i && (File(i.Source) == word || (i.Source as UriImageSource)?.Uri?.ToString() == word))
                ?? elements.FirstOrDefault(e => e is ImageButton i && File(i.Source) == word);
        }

        T Named<T>(string name) where T : class
        {
            var element = Elements(Reachable()).FirstOrDefault(e => e is T && Name(e) == name) as T;
            if (element == null)
                Console.WriteLine("! no " + typeof(T).Name + " named " + name);
            return element;
        }

        /// <summary>
        /// A finger on the element: a button is clicked, else the nearest tap gesture (on the
        /// element or around it) fires.
        /// </summary>
        static void Touch(Element element, string word)
        {
            switch (element)
            {
                case Button button:
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    imageButton.SendClicked();
                    return;
                // The switch flips even when it is disabled, but on a phone a disabled switch
                // ignores the finger.
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return;
            }
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is View view)
                {
                    // NumberOfTapsRequired is not checked, so one touch fires a recognizer that
                    // would need a double tap on a phone.
                    var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                    if (tap != null)
                    {
                        tap.SendTapped(view);
                        return;
                    }
                }
                if (e is Page)
                    break;
            }
            Console.WriteLine("! nothing happens on tapping " + word);
        }

        void Tap(string word)
        {
            var root = Reachable();
            var element = Find(root, word);
            if (element != null)
            {
                Touch(element, word);
                return;
            }
            var item = PopupNavigation.Instance.PopupStack.Count > 0 ? null
                : Chain().SelectMany(p => p.ToolbarItems).FirstOrDefault(t => t.Text == word || File(t.IconImageSource) == word);
            if (item != null)
                ((IMenuItemController)item).Activate();
            else
                Console.WriteLine("! nothing named " + word);
        }

        void Type(string rest)
        {
            var space = rest.IndexOf(' ');
            var input = Named<InputView>(space < 0 ? rest : rest.Substring(0, space));
            // The text is replaced in one step, so TextChanged fires once with the whole text.
            // Typing on a phone raises it once per keystroke.
            if (input != null)
                input.Text = space < 0 ? "" : rest.Substring(space + 1);
        }

        void Search(string name)
        {
            var input = Named<InputView>(name);
            switch (input)
            {
                case SearchBar bar:
                    // Android's SearchView submits no query that is empty once trimmed.
                    if (!string.IsNullOrWhiteSpace(bar.Text))
                        bar.OnSearchButtonPressed();
                    break;
                case Entry entry:
                    entry.SendCompleted();
                    break;
                case Editor editor:
                    editor.SendCompleted();
                    break;
            }
        }

        void Toggle(string name)
        {
            var view = Named<View>(name);
            if (view is Switch toggle)
                toggle.IsToggled = !toggle.IsToggled;
            else if (view is CheckBox check)
                check.IsChecked = !check.IsChecked;
            else if (view != null)
                Console.WriteLine("! " + name + " is not a switch");
        }

        void Pick(string rest)
        {
            var words = rest.Split(' ');
            var picker = Named<Picker>(words[0]);
            // The index is set without opening the picker's dialog, so the Focused and Unfocused
            // events that a phone raises around that dialog do not occur.
            if (picker != null && words.Length == 2 && int.TryParse(words[1], out var index) && index >= 0 && index < picker.Items.Count)
                picker.SelectedIndex = index;
            else if (picker != null)
                Console.WriteLine("! no item " + rest);
        }

        /// <summary>
        /// row name index [element]: a finger on that row of a list, carousel, card stack, flow
        /// list or bindable layout, or on an element inside it (or a context action of the row).
        /// </summary>
        void Row(string rest)
        {
            var words = rest.Split(new[] { ' ' }, 3);
            if (words.Length < 2 || !int.TryParse(words[1], out var index))
            {
                Console.WriteLine("! row needs a name and an index");
                return;
            }
            var name = words[0];
            var word = words.Length > 2 ? words[2] : null;
            var owner = Elements(Reachable()).FirstOrDefault(e => (Name(e) == name || e.GetType().Name == name)
                && (e is ListView || e is CardsView || e is CardStackView || (e is Layout l && BindableLayout.GetItemsSource(l) != null)));
            Element row = null;
            switch (owner)
            {
                case FlowListView flow:
                    if (index < (flow.FlowItemsSource?.Count ?? 0))
                    {
                        if (word == null)
                        {
                            flow.FlowPerformTap(flow.FlowItemsSource[index]);
                            return;
                        }
                        row = ItemView(flow, flow.FlowItemsSource[index], flow.FlowColumnTemplate);
                    }
                    break;
                case ListView list:
                    var cell = Cells(list).Where(c => c.Index >= 0).ElementAtOrDefault(index);
                    if (cell.Cell == null)
                        break;
                    var action = word == null ? null : cell.Cell.ContextActions.FirstOrDefault(m => m.Text == word);
                    if (action != null)
                    {
                        ((IMenuItemController)action).Activate();
                        return;
                    }
                    var view = (cell.Cell as ViewCell)?.View;
                    if (word == null && (view == null || !view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                    {
                        if (cell.Group < 0)
                            list.NotifyRowTapped(cell.Index, cell.Cell);
                        else
                            list.NotifyRowTapped(cell.Group, cell.Index, cell.Cell);
                        return;
                    }
                    row = view;
                    break;
                case CardsView cards:
                    if (index < (cards.ItemsSource?.Count ?? 0))
                        row = ItemView(cards, cards.ItemsSource[index], cards.ItemTemplate);
                    break;
                case CardStackView stack:
                    var left = stack.ItemsSource?.Cast<object>().Skip(stack.TopIndex).ToList();
                    if (index < (left?.Count ?? 0))
                        row = ItemView(stack, left[index], stack.ItemTemplate);
                    break;
                case Layout layout:
                    row = layout.Children.ElementAtOrDefault(index);
                    break;
                default:
                    Console.WriteLine("! no list named " + name);
                    return;
            }
            if (row == null)
            {
                Console.WriteLine("! no row " + index + " in " + name);
                return;
            }
            var target = word == null ? row : Find(row, word);
            if (target == null)
                Console.WriteLine("! nothing named " + word + " in row " + index);
            else
                Touch(target, word ?? name + " " + index);
        }

        /// <summary>
        /// A finger pulling the list down: it refreshes when pull to refresh is on.
        /// </summary>
        void Pull(string name)
        {
            var list = Named<ListView>(name);
            if (list != null && list.IsPullToRefreshEnabled)
                ((IListViewController)list).SendRefreshing();
            else if (list != null)
                Console.WriteLine("! nothing happens on pulling " + name);
        }

        void Swipe(string rest)
        {
            var words = rest.Split(' ');
            if (words.Length != 2 || (words[1] != "left" && words[1] != "right"))
            {
                Console.WriteLine("! swipe needs a name and left or right");
                return;
            }
            var left = words[1] == "left";
            var view = Named<View>(words[0]);
            switch (view)
            {
                case null:
                    return;
                case CardsView cards:
                    cards.Swipe(left ? ItemSwipeDirection.Left : ItemSwipeDirection.Right);
                    return;
                case CardStackView stack:
                    stack.Swipe(left ? SwipeDirection.Left : SwipeDirection.Right);
                    return;
            }
            var direction = left ? SwipeDirection.Left : SwipeDirection.Right;
            var swipes = view.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(s => s.Direction.HasFlag(direction)).ToList();
            if (swipes.Count == 0)
                Console.WriteLine("! nothing happens on swiping " + words[0]);
            foreach (var swipe in swipes)
                swipe.SendSwiped(view, direction);
        }
    }
}
