// Stands in for the Xamarin.Forms renderers (Xamarin.Forms.Platform.Android): what they do to the
// element tree without drawing it. Elements are marked as on a platform, alerts are shown and
// answered, each Shell tab's page is created when it is shown, and a tap reaches a button or gesture.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Platform
{
    public static partial class Phone
    {
        static readonly object _subscriber = new object();
        static readonly Queue<bool> _answers = new Queue<bool>();
        static readonly List<AlertArguments> _open = new List<AlertArguments>();

        /// <summary>Every alert shown, oldest first (Title, Message, Accept, Cancel).</summary>
        public static List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        /// <summary>Every uri the app asked the phone to open (Device.OpenUri).</summary>
        public static List<Uri> OpenedUris { get; } = new List<Uri>();

        /// <summary>The alert on screen waiting for an answer, if any.</summary>
        public static AlertArguments OpenAlert => _open.FirstOrDefault();

        /// <summary>The answer for the next two-button alert (true: accept, false: cancel).</summary>
        public static void QueueAnswer(bool accept) => _answers.Enqueue(accept);

        /// <summary>Answers the alert on screen, then runs what follows.</summary>
        public static void Answer(bool accept)
        {
            var alert = OpenAlert ?? throw new InvalidOperationException("No alert is open");
            _open.Remove(alert);
            Run(() => alert.SetResult(accept));
        }

        // An alert with one button is closed by it at once; one with two takes the queued answer, or stays
        // open until Answer.
        static void OnAlert(Page page, AlertArguments alert)
        {
            Alerts.Add(alert);
            if (alert.Accept == null)
                alert.SetResult(false);
            else if (_answers.Count > 0)
                alert.SetResult(_answers.Dequeue());
            else
                _open.Add(alert);
        }

        static bool _setUp;

        // What Forms.Init does on the phone; once per process.
        static void SetUp()
        {
            if (_setUp)
                return;
            _setUp = true;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, Page.AlertSignalName, OnAlert);
        }

        /// <summary>
        /// What the Android activity does with an app: creates it, shows its main page and starts it,
        /// then runs the work that start posted. The page of the app before goes off screen first.
        /// </summary>
        public static T Launch<T>(Func<T> create) where T : Application
        {
            SetUp();
            var previous = CurrentPage;
            if (previous != null)
                Run(previous.SendDisappearing);
            T app = null;
            Run(() =>
            {
                app = create();
                Application.Current = app;
                AttachRenderer(app);
                app.SendStart();
            });
            return app;
        }

        static void AttachRenderer(Application app)
        {
            app.DescendantAdded += (s, e) => Enable(e.Element);
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Show(app.MainPage);
            };
            Show(app.MainPage);
        }

        static void Show(Page page)
        {
            if (page == null)
                return;
            Enable(page);
            if (page is Shell shell)
            {
                // Shell's renderers follow the current item, section and content; Shell raises
                // Navigated for a new tab only once its page exists.
                void Follow(object s, System.ComponentModel.PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == nameof(Shell.CurrentItem))
                        Post(() => ShowCurrentContent(shell));
                }
                shell.PropertyChanged += Follow;
                foreach (var item in shell.Items)
                {
                    item.PropertyChanged += Follow;
                    foreach (var section in item.Items)
                        section.PropertyChanged += Follow;
                }
                ShowCurrentContent(shell);
            }
            else
            {
                page.SendAppearing();
            }
        }

        // Shell's renderer creates the page of the ShellContent on screen when it is first shown and
        // lays it out on the screen (later layout passes Forms posts itself once the page has a size).
        static void ShowCurrentContent(Shell shell)
        {
            if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content)
                content.GetOrCreateContent().Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
        }

        static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        #region Screen

        /// <summary>The page on screen: the top of the current tab's stack.</summary>
        public static Page CurrentPage => Application.Current?.MainPage is Shell shell ? shell.CurrentPage : Application.Current?.MainPage;

        /// <summary>Taps a button; as on the phone, a disabled layout around it keeps the touch.</summary>
        public static void Tap(Button button) => Run(() =>
        {
            if (Enabled(button))
                ((IButtonController)button).SendClicked();
        });

        /// <summary>Taps a view: each of its tap gesture recognizers fires, unless it or a layout around it is disabled.</summary>
        public static void Tap(View view) => Run(() =>
        {
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                if (Enabled(view))
                    tap.SendTapped(view);
        });

        // A renderer intercepts touches on a disabled element, so nothing inside it gets them.
        static bool Enabled(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsEnabled)
                    return false;
            return true;
        }

        /// <summary>Taps a tab of the Shell's tab bar by its title, as the bottom navigation does.</summary>
        public static void TapTab(string title) => Run(() =>
        {
            var shell = (Shell)Application.Current.MainPage;
            var section = shell.CurrentItem.Items.First(s => s.Title == title);
            ((IShellItemController)shell.CurrentItem).ProposeSection(section, true);
        });

        /// <summary>Navigates the Shell to a route and waits until it is there.</summary>
        public static void GoTo(string route)
        {
            System.Threading.Tasks.Task task = null;
            Run(() => task = Shell.Current.GoToAsync(route));
            WaitFor(() => task.IsCompleted);
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// The views a CollectionView or CarouselView shows, made from its ItemTemplate for each item
        /// as the renderer makes them.
        /// </summary>
        public static List<View> Items(ItemsView view)
        {
            foreach (var made in ((IElementController)view).LogicalChildren.ToList())
                view.RemoveLogicalChild(made);
            var views = new List<View>();
            if (view.ItemsSource == null)
                return views;
            foreach (var item in view.ItemsSource)
            {
                var template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, view) : view.ItemTemplate;
                var made = (View)template.CreateContent();
                made.BindingContext = item;
                view.AddLogicalChild(made);
                views.Add(made);
            }
            return views;
        }

        /// <summary>The elements of type T under root (the page on screen if none), in tree order.</summary>
        public static List<T> FindAll<T>(Element root = null, Func<T, bool> match = null) where T : Element
        {
            var found = new List<T>();
            void Walk(Element e)
            {
                if (e is T t && (match == null || match(t)))
                    found.Add(t);
                foreach (var child in ((IElementController)e).LogicalChildren)
                    Walk(child);
            }
            Walk(root ?? CurrentPage);
            return found;
        }

        /// <summary>The first element of type T under root that matches; throws if there is none.</summary>
        public static T Find<T>(Element root = null, Func<T, bool> match = null) where T : Element
            => FindAll(root, match).FirstOrDefault() ?? throw new InvalidOperationException($"No {typeof(T).Name} found");

        /// <summary>Whether the element and every parent up to its page are visible.</summary>
        public static bool IsShown(VisualElement element)
        {
            for (Element e = element; e != null && !(e is Page); e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        /// <summary>The texts of the visible labels and buttons on the page, in tree order.</summary>
        public static List<string> Texts(Element root = null)
            => FindAll<View>(root, v => (v is Label || v is Button) && IsShown(v))
                .Select(v => v is Label l ? l.FormattedText?.ToString() ?? l.Text : ((Button)v).Text)
                .Where(t => !string.IsNullOrWhiteSpace(t))
                .ToList();

        /// <summary>What the screen shows: the tab bar, the page's title and its texts, one to a line.</summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            if (Application.Current?.MainPage is Shell shell)
            {
                var tabs = shell.CurrentItem.Items.Select(s => s == shell.CurrentItem.CurrentItem ? $"[{s.Title}]" : s.Title);
                text.AppendLine("Tabs: " + string.Join(" | ", tabs));
            }
            var page = CurrentPage;
            text.AppendLine($"Page: {page?.GetType().Name} \"{(page as Japanese.Templates.HeadingView)?.PageTitle ?? page?.Title}\"");
            foreach (var line in Texts(page))
                text.AppendLine("  " + line.Trim().Replace("\n", " "));
            return text.ToString();
        }

        #endregion
    }
}
