/*
 * Sets up the application at launch. The constructor prepares the local database, records device
 * facts, fills the shared resource dictionary with icon colours, sizes and fonts, runs
 * first-launch checks and shows the shell page. OnStart then applies theme colours and themed
 * icons, starts App Center and updates the launch counters kept in Settings. A one-shot started
 * event runs the asynchronous follow-up work, which logs metrics and, with internet access, may
 * prompt for a store review or an update on particular launch counts. Theme choice comes from
 * Settings.Thc and the system theme, and each theme-dependent method turns it into an index into
 * small per-key arrays.
 */
namespace Japanese
{
    using System;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using Xamarin.Forms;
    using System.Diagnostics;
    using SkiaSharp.Views.Forms;
    using FFImageLoading.Svg.Forms;
    using MvvmHelpers;
    using Microsoft.AppCenter;
    using Microsoft.AppCenter.Analytics;
    using Microsoft.AppCenter.Crashes;
    using System.Linq;
    using Japanese.Enums;

    using Xamarin.Essentials;
    using Plugin.LatestVersion;
    using Newtonsoft.Json;

    using Japanese.Interfaces;
    using MvvmHelpers.Commands;

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    using Plugin.StoreReview;
    using Japanese.Cosmos;

    public partial class App : Application
    {
        public static Grid activity;
        /// <summary>
        /// Created when the App type initialises, so it already exists when the constructor calls
        /// CreateTables and PopulateTables on it.
        /// </summary>
        public static DataManager DB { get; } = new DataManager();
        public static CosmosManager CDB { get; } = new CosmosManager();

        public static List<Phrase> selectedPhrases;
        public static List<Phrase> viewablePhrases;

        public static List<CardSetWithWordCount> cardSetWithWordCount = null;
        /// <summary>
        /// Starts as Stopped. SetResourceColors reads it together with Settings.Mode to choose the
        /// tab bar colours, so a change to it only shows after SetResourceColors runs again.
        /// </summary>
        public static STATUS showCard = STATUS.Stopped;

        public static bool cardOrderChanged = true;
        public static bool cardsViewed = false;

        public static PhraseCounts phraseCounts;

        /// <summary>
        /// Filled by SetDeviceInfo in the constructor. SetResourceDimensions reads devIsTablet and
        /// onStarted reads devIsPhysical, so SetDeviceInfo has to run before either of them.
        /// </summary>
        public static bool devIsPhysical;
        public static bool devIsPhone;
        public static bool devIsTablet;
        public static int cIndex;
        public static string devName;
        public static int CPUSpeed;
        public static int DBSpeed;
        public static int DrawSpeed;

        /// <summary>
        /// Starts with an empty delegate so it is never null. OnStart attaches onStarted just
        /// before raising it, and onStarted detaches itself when its work ends.
        /// </summary>
        event EventHandler started = delegate { };

        public App()
        {
            // InitializeComponent loads the XAML-declared resources first, so the assignments made
            // by the Set methods below add keys to that dictionary or overwrite them.
            InitializeComponent();

            // Must run before VersionChecks and before OnStart, because both read
            // VersionTracking's first-launch flags for this launch.
            VersionTracking.Track();

            // Set default values
            DB.CreateTables();
            // Runs after CreateTables so the tables exist. VersionChecks later updates a card set
            // row, so both calls must come before it.
            DB.PopulateTables();

            // Set device info
            SetDeviceInfo();

            // Set icon colors
            SetResourceIconColors();
            // Set sizes
            SetResourceDimensions();
            // Set font styles
            SetResourceFonts();

            // Set first launches etc
            VersionChecks();

            // Load images in background
            Helper.PreloadImages();

            // Set main page
            MainPage = new Views.AppShell();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Set colour theme
            SetResourceColors();
            // Set icons
            SetResourceIcons();
            // Change resource based on orientation
            DeviceDisplay.MainDisplayInfoChanged += OnMainDisplayInfoChanged;
            // Connect App Center
            AppCenter.Start("android=<android-app-secret>;" +
                                "ios=<ios-app-secret>;",
                                   typeof(Analytics), typeof(Crashes));

            // Track the number of times the app has launched on its current version
            Settings.Trk1 += 1;
            // Trk2 counts launches since the current version was first started. The first launch
            // after an install or update resets it to 0 and Rev to REV.No, and each later launch
            // adds one, so the 15th launch after an update reads 15. Trk1 above keeps growing
            // across versions.
            if (VersionTracking.IsFirstLaunchForCurrentVersion)
            {
                Settings.Trk2 = 0;
                Settings.Rev = REV.No;
            }
            else
            {
                Settings.Trk2 += 1;
            }

            // Raising the event instead of awaiting the work lets OnStart finish without waiting.
            // Because onStarted is async void, OnStart returns as soon as the handler reaches its
            // first await.
            started += onStarted;
            started?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Post-launch work. It refreshes metrics and logs the start, then acts only with internet
        /// access: it may ask for a review on the 15th, 30th or 50th launch of the current version,
        /// and check for an update on the 10th, 20th or 30th launch on a physical device. Any
        /// exception from these steps is swallowed, so none escapes this async void handler. The
        /// handler then unsubscribes.
        /// </summary>
        protected async void onStarted(object sender, EventArgs args)
        {
            try
            {
                // Update database counts
                await Helper.PopulateMetrics();

                // Update database usage, device & board info
                await Helper.LogStart();

                // Only perform the followings with internet connection
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                { 
                    // The prompt is skipped whenever Rev is not REV.No. OnStart resets Rev to
                    // REV.No on the first launch of each version, so the prompt can come back
                    // after an update.
                    if (Settings.Rev == REV.No && new int[3] { 15, 30, 50 }.Contains(Settings.Trk2))
                    {
                        // Pass in the # of launches
                        await ReviewAppAsync(Settings.Trk2);
                    }

                    // Only check for updates on physical devices
                    if (devIsPhysical && new int[3] { 10, 20, 30 }.Contains(Settings.Trk2))
                    {
                        // This is awaited after the review step. On launch 30, which is in both
                        // lists, the update check waits until the review prompt has finished,
                        // including its one-minute delay.
                        await CheckLatestVersion();
                    }
                }
            }
            catch (Exception) { }

            // Detaching here stops the handler from running a second time if OnStart raises the
            // event again after this run has finished.
            started -= onStarted;
        }

        protected override void OnSleep()
        {
            base.OnSleep();
        }

        protected override void OnResume()
        {
            // Handle when your app resumes

            base.OnResume();
        }

        /// <summary>
        /// Subscribed in OnStart. Rotation and other display changes alter MainDisplayInfo, so
        /// sizes are recomputed here. Only dimensions are refreshed, not colours or icons.
        /// </summary>
        void OnMainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
        {
            SetResourceDimensions();
        }

        /// <summary>
        /// Asks the store plugin whether the installed build is the newest one and, if it is not,
        /// offers to open the store listing. A No answer does nothing, and any exception is
        /// swallowed.
        /// </summary>
        public async Task CheckLatestVersion()
        {
            try
            {
                if (!await CrossLatestVersion.Current.IsUsingLatestVersion())
                {
                    // The dialog is shown on MainPage, which the constructor sets to the shell, so
                    // this needs construction to be complete.
                    var question = await MainPage.DisplayAlert("New Version", "\nThere is a new version of this app available.\n\nWould you like to update now?\n", "Yes", "No");

                    if (question)
                    {
                        await CrossLatestVersion.Current.OpenAppInStore();
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// count is the launch number shown in the prompt. A count of 0 skips both the delay and
        /// the prompt and goes straight to the store page; any other count needs a Yes answer.
        /// Failures are reported through Helper.RegisterCrash together with the device model and
        /// the exception text.
        /// </summary>
        public async Task ReviewAppAsync(int count)
        {
            async Task<bool> AskForReviewAsync()
            {
                // Waits 60000 ms, one minute, so the prompt does not appear at the moment of
                // launch.
                await Task.Delay(60000);
                return await MainPage.DisplayAlert("Review", $"\nWe noticed that you've used this application {count} times. We'd love to get some feedback for the application.\n\nCan you help us by rating the application or leaving a review?\n", "Yes", "No");
            }

            try
            {
                // The && operator evaluates left to right, so the delay and the prompt happen
                // before IsSupported is checked. A No answer skips the store call entirely.
                if ((count == 0 || await AskForReviewAsync()) && CrossStoreReview.IsSupported)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        // OpenStoreReviewPage takes the iOS app id here and the Android package
                        // name below. Other platforms open nothing.
                        CrossStoreReview.Current.OpenStoreReviewPage("APPLE_APP_ID");
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        CrossStoreReview.Current.OpenStoreReviewPage("ANDROID_PACKAGE_NAME");
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                {
                    { "ReviewAppAsync", "Exception" },
                    { "Device Model", DeviceInfo.Model },
                    { "Exception", ex.ToString() }
                });
            }
        }

        public static void SetDeviceInfo()
        {
            // A device whose type cannot be determined is treated as physical, so update checks
            // still run on it. Tablet and phone are separate idiom tests, so both are false on any
            // other idiom.
            devIsPhysical = DeviceInfo.DeviceType == DeviceType.Physical || DeviceInfo.DeviceType == DeviceType.Unknown;
            devIsTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;
            devIsPhone = DeviceInfo.Idiom == DeviceIdiom.Phone;
            devName = DeviceInfo.Name;
        }

        /// <summary>
        /// Applies the colour palette. The theme choice picks idx, and each resource key then takes
        /// the idx-th entry of its own four-entry array, so all keys switch together. These values
        /// change only when this method runs. Any exception, including an idx outside 0 to 3, is
        /// logged with the idx value, and the keys already set stay in place.
        /// </summary>
        public static void SetResourceColors()
        {
            int idx = 0;
            var theme = AppInfo.RequestedTheme;

            try
            {
                // idx is the integer value of Settings.LM or Settings.DM, so those settings decide
                // which column is used. Under Automatic, an unspecified system theme counts as
                // light. Example: with Thc set to Automatic, a dark system theme and DM equal to
                // 2, LineColor becomes grey00, the third entry.
                idx = Settings.Thc switch
                {
                    THC.Automatic => (theme == AppTheme.Unspecified || theme == AppTheme.Light) ? (int)Settings.LM : (int)Settings.DM,
                    THC.LightMode => (int)Settings.LM,
                    THC.DarkMode => (int)Settings.DM,
                    _ => 0
                };

                // Common
                Application.Current.Resources["LineColor"] = new Color[]{ greyF2, greyF2, grey00, grey00 }[idx];
                
                Application.Current.Resources["PageTitleTextColor"] = new Color[]{ grey00, grey00, greyFC, greyCC }[idx];

                Application.Current.Resources["EntryBackgroundColor"] = new Color[]{ greyFC, greyFC, grey11, grey11 }[idx];

                Application.Current.Resources["FrameBackgroundColor"] = new Color[]{ greyFF, greyFF, grey1C, grey1C }[idx];
                Application.Current.Resources["FrameBorderColor"] = new Color[]{ greyCC, greyD0, grey1C, grey1C }[idx];
                Application.Current.Resources["FrameShadowColor"] = new Color[]{ greyEF, greyEF, grey05, grey05 }[idx];

                Application.Current.Resources["HeaderTextColor"] = new Color[]{ grey00, grey00, greyFC, greyCC }[idx];

                Application.Current.Resources["LabelInfoColor"] = new Color[] { grey11, grey55, grey99, grey99 }[idx];
                Application.Current.Resources["LabelLinkColor"] = new Color[] { redFF0, redFF0, greyBB, greyEF }[idx];
                Application.Current.Resources["LabelTextColor"] = new Color[] { grey11, grey55, greyBB, greyBB }[idx];
                // Keys that list the same colour in all four columns do not change with the theme.
                Application.Current.Resources["LabelTickColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["LabelLinkDisabledColor"] = new Color[] { greyCC, greyCC, grey44, grey44 }[idx];
                Application.Current.Resources["LabelTextDisabledColor"] = new Color[] { greyBB, greyBB, grey44, grey44 }[idx];

                Application.Current.Resources["SubHeaderTextColor"] = new Color[]{ grey00, grey00, greyFC, greyCC}[idx];
                Application.Current.Resources["PageBackgroundColor"] = new Color[]{ greyDF, greyEF, grey00, grey00}[idx];

                Application.Current.Resources["WordBackgroundColor"] = new Color[]{ greyFF, greyFF, grey1C, greyBB }[idx];
                Application.Current.Resources["WordTextColor"] = new Color[]{ grey00, grey00, greyFF, grey00 }[idx];

                Application.Current.Resources["WordLabelColor"] = new Color[]{ grey66, grey66, grey88, grey66 }[idx];

                // Grid
                Application.Current.Resources["GridDButtonTextColor"] = new Color[] { grey11, grey44, greyAA, greyAA }[idx];
                Application.Current.Resources["GridCButtonTextColor"] = new Color[] { greyFF, greyFF, greyFF, greyCC }[idx];
                Application.Current.Resources["GridEButtonTextColor"] = new Color[] { greyFF, greyFF, greyFF, greyCC }[idx];

                Application.Current.Resources["GridDButtonBorderColor"] = new Color[] { greyCC, greyCC, grey3D, grey3D }[idx];
                Application.Current.Resources["GridCButtonBorderColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["GridEButtonBorderColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];

                Application.Current.Resources["GridDButtonBackgroundColor"] = new Color[] { greyF6, greyF6, grey3D, grey3D }[idx];
                Application.Current.Resources["GridCButtonBackgroundColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["GridEButtonBackgroundColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];

                Application.Current.Resources["GridTappedColor"] = new Color[] { greyEF, greyEF, grey28, grey28 }[idx];

                // Page
                Application.Current.Resources["PageDButtonTextColor"] = new Color[] { grey11, grey44, greyAA, greyAA }[idx];
                Application.Current.Resources["PageCButtonTextColor"] = new Color[] { greyFF, greyFF, greyFF, greyD0 }[idx];
                Application.Current.Resources["PageEButtonTextColor"] = new Color[] { greyFF, greyFF, greyFF, greyD0 }[idx];

                Application.Current.Resources["PageDButtonBorderColor"] = new Color[] { greyD0, greyD0, grey3D, grey3D }[idx];
                Application.Current.Resources["PageCButtonBorderColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["PageEButtonBorderColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];

                Application.Current.Resources["PageDButtonBackgroundColor"] = new Color[] { greyFF, greyF6, grey00, grey00 }[idx];
                Application.Current.Resources["PageCButtonBackgroundColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["PageEButtonBackgroundColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];

                // PopUp
                Application.Current.Resources["PopUpTitleColor"] = new Color[] { grey11, grey44, greyAA, greyAA }[idx];
                Application.Current.Resources["PopUpMessageColor"] = new Color[] { grey11, grey44, greyAA, greyAA }[idx];
                Application.Current.Resources["PopUpBackgroundColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];
                Application.Current.Resources["PopUpSeparatorColor"] = new Color[] { redFF0, redFF0, redFF0, redFF0 }[idx];

                // TabBar
                if (Settings.Mode.IsQuiz() && showCard.IsRunning())
                {
                    // While a quiz is running, all four tab bar keys take the page background
                    // colour of the same column, so the tab bar items blend into the page.
                    // Otherwise the branch below applies the normal tab bar palette.
                    Application.Current.Resources["TabBarBackgroundColor"] = new Color[] { greyDF, greyEF, grey00, grey00 }[idx];
                    Application.Current.Resources["TabBarDisabledColor"] = new Color[] { greyDF, greyEF, grey00, grey00 }[idx];
                    Application.Current.Resources["TabBarTitleColor"] = new Color[] { greyDF, greyEF, grey00, grey00 }[idx];
                    Application.Current.Resources["TabBarUnselectedColor"] = new Color[] { greyDF, greyEF, grey00, grey00 }[idx];
                }else{
                    Application.Current.Resources["TabBarBackgroundColor"] = new Color[] { greyDF, greyEF, grey00, grey00 }[idx];
                    Application.Current.Resources["TabBarDisabledColor"] = new Color[] { greyFF, greyFF, grey1C, grey1C}[idx];
                    Application.Current.Resources["TabBarTitleColor"] = new Color[] { redFF0, redFF0, greyFF, greyCC}[idx];
                    Application.Current.Resources["TabBarUnselectedColor"] = new Color[] { grey66, grey99, grey66, grey66 }[idx];
                }

                // Set status bar visibility
                DependencyService.Get<IStatusBarVisibility>().SetStatusBarVisible(Settings.Sta);
            }
            catch (Exception ex)
            {
                // The extra properties record the chosen column index, so an out-of-range palette
                // index can be told apart from other failures in the crash report.
                Helper.RegisterCrash(ex, new Dictionary<string, string>
                    { { "SetResourceColors", "Exception" },
                      { "StackTrace", ex.StackTrace },
                      { "Device Model", DeviceInfo.Model },
                      { "Color", idx.ToString() },
                      { "Exception", ex.ToString() }});
            }
        }

        /// <summary>
        /// Recomputes all size, margin and font-size resources. Most font sizes and heights are a
        /// base size times modifier, which is the user font scale Settings.Fs as a fraction. With
        /// Fs at 120, modifier is 1.2 and PageTitleFontSize becomes 19 × 1.2 = 22.8. Margins and
        /// corner radii are fixed and ignore the scale. This reads devIsTablet, so SetDeviceInfo
        /// must run first. It is called from the constructor and on every display change.
        /// </summary>
        public static void SetResourceDimensions()
        {
            var modifier = Settings.Fs / 100f;

            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo; // Obtain orientation
            var devicePixelRatio = mainDisplayInfo.Density;
            var deviceWidth = mainDisplayInfo.Width / devicePixelRatio;
            var deviceHeight = mainDisplayInfo.Height / devicePixelRatio;

            bool isiOS = Device.RuntimePlatform == Device.iOS;

            // Common
            Application.Current.Resources["TabBarHeight"] = 100;
            Application.Current.Resources["WordAreaPadding"] = 35;

            Application.Current.Resources["BackArrowFontSize"] = 25f * modifier;
            
            Application.Current.Resources["PageMarginNew"] = 17;
            Application.Current.Resources["PageTitleFontSize"] = 19f * modifier;
            
            // One physical pixel in device-independent units. At a density of 3 this is 1/3, so
            // the line stays one pixel thick on any screen.
            Application.Current.Resources["LineHeight"] = 1 / mainDisplayInfo.Density;

            Application.Current.Resources["FrameMargin"] = new Thickness(15, 2, 15, 15);
            Application.Current.Resources["FrameCornerRadius"] = 10;
            Application.Current.Resources["FrameBorderPadding"] = new Thickness(0);
            Application.Current.Resources["FrameElevation"] = isiOS ? 1f : 0f;


            // Row and spacer heights scale with modifier in the same way as the font sizes: 50 ×
            // 1.2 = 60 when Fs is 120.
            Application.Current.Resources["DefaultGridHeight"] = 50f * modifier;
            Application.Current.Resources["GridGridPadding"] = new Thickness(15, 7f * modifier);
            Application.Current.Resources["TemplateColumnSpacing"] = 15;

            Application.Current.Resources["InfoTemplateMargin"] = new Thickness(15, 15, 15, 15);
            Application.Current.Resources["InfoTemplateWithIconInfoMargin"] = new Thickness(15, 3);
            Application.Current.Resources["InfoTemplateWithIconInfoLabelMargin"] = new Thickness(0);

            // Tablets get 10 units of horizontal space on each side of the back control; other
            // devices get none.
            Application.Current.Resources["BackMargin"] = devIsTablet ? new Thickness(10, 0, 10, 0) : new Thickness(0, 0, 0, 0);
            Application.Current.Resources["HeaderMargin"] = new Thickness(15, 15, 15, 15);
            Application.Current.Resources["SubHeaderMargin"] = new Thickness(15, 5, 15, 5);
            Application.Current.Resources["InfoBulletMargin"] = new Thickness(15, 0);
            Application.Current.Resources["InfoGridMargin"] = new Thickness(15, 0);
            Application.Current.Resources["InfoMargin"] = new Thickness(15, 15, 15, 15);

            Application.Current.Resources["SpacerDefaultHeight"] = 10f * modifier;
            Application.Current.Resources["SpacerEndGridHeight"] = 7f * modifier;
            Application.Current.Resources["SpacerEndButtonHeight"] = 3f * modifier;

            Application.Current.Resources["CardInfoMargin"] = devIsTablet ? new Thickness(15, 15) : new Thickness(15, 12, 15, 9);

            Application.Current.Resources["ArrowFontSize"] = 14f * modifier;

            // Tablets use 100 and other devices 60. This value does not scale with Fs.
            Application.Current.Resources["DetailLabelFontSize"] = devIsTablet ? 100 : 60;
            Application.Current.Resources["FontAwesomeRegularXSFontSize"] = 11f * modifier;
            Application.Current.Resources["HeaderTextFontSize"] = 18f * modifier;
            Application.Current.Resources["SubHeaderTextFontSize"] = 15f * modifier;
            Application.Current.Resources["InfoTextFontSize"] = 13f * modifier;
            Application.Current.Resources["LabelTextFontSize"] = 14.5 * modifier;
            Application.Current.Resources["ListTextFontSize"] = 13.5 * modifier;
            Application.Current.Resources["TickFontSize"] = 16f * modifier;
            Application.Current.Resources["WordTypeTextFontSize"] = 13.25 * modifier;

            Application.Current.Resources["Logo1FontSize"] = 32f * modifier;
            Application.Current.Resources["Logo2FontSize"] = 24f * modifier;

            Application.Current.Resources["GridButtonFontSize"] = isiOS ? 14f * modifier : 13.5 * modifier;
            Application.Current.Resources["PageButtonFontSize"] = 12f * modifier;
            Application.Current.Resources["PLRButtonFontSize"] = 13f * modifier;

            Application.Current.Resources["GridButtonPadding"] = new Thickness(5, 0, 5, 0);
            Application.Current.Resources["GridButtonHeightRequest"] = 26f * modifier;
            Application.Current.Resources["GridButtonCornerRadius"] = 5;

            Application.Current.Resources["GLIButtonCornerRadius"] = 5;
            Application.Current.Resources["GLIButtonWidthRequest"] = 24f * modifier;
            Application.Current.Resources["GLIButtonHeightRequest"] = 24f * modifier;
            Application.Current.Resources["GLIButtonPadding"] = new Thickness(0);

            Application.Current.Resources["GSButtonWidthRequest"] = 30f * modifier;
            Application.Current.Resources["GMButtonWidthRequest"] = 45f * modifier;

            Application.Current.Resources["GBWButtonCornerRadius"] = 10;
            Application.Current.Resources["GBWButtonFontSize"] = 18f * modifier;
            Application.Current.Resources["GBWButtonHeightRequest"] = 40f * modifier;

            Application.Current.Resources["PageButtonPadding"] = new Thickness(5, 0, 5, 0);

            Application.Current.Resources["PLRButtonWidthRequest"] = 50f * modifier;
            Application.Current.Resources["PLRButtonHeightRequest"] = 50f * modifier;
            Application.Current.Resources["PLRButtonCornerRadius"] = 25;

            Application.Current.Resources["HomePageHeaderHeight"] = 300f * modifier;
            Application.Current.Resources["HomePageHeaderWidth"] = 300f * modifier;

            Application.Current.Resources["SVGIconWidthRequest"] = 30f * modifier;
            Application.Current.Resources["SVGBadgeSizeRequest"] = 15f * modifier;

            Application.Current.Resources["CardSetButtonWidth"] = 100;

            // Other various ones

            Application.Current.Resources["IsAndroid"] = Device.RuntimePlatform == Device.Android ? true : false;
            Application.Current.Resources["IsIOS"] = Device.RuntimePlatform == Device.iOS ? true : false;
        }

        /// <summary>
        /// Stores font family names per platform. iOS gets the bare font name, and other platforms
        /// get the font file name followed by # and the family name, the form Xamarin.Forms uses to
        /// find a bundled font file on Android.
        /// </summary>
        public static void SetResourceFonts()
        {
            // Font Awesome 5 Pro: Light
            Application.Current.Resources["FALight"] = Device.RuntimePlatform == Device.iOS ? "FontAwesome5Pro-Light" : "Font Awesome 5 Pro-Light-300.otf#FontAwesome5Pro-Light";

            // Font Awesome 5 Pro: Regular
            Application.Current.Resources["FARegular"] = Device.RuntimePlatform == Device.iOS ? "FontAwesome5Pro-Regular" : "Font Awesome 5 Pro-Regular-400.otf#FontAwesome5Pro-Regular";

            // Default Font:

            // Roboto-Regular
            Application.Current.Resources["DefaultFont"] = Device.RuntimePlatform == Device.iOS ? "Roboto-Regular" : "Roboto-Regular.ttf#Roboto-Regular";

            // Roboto-Medium
            Application.Current.Resources["Roboto-Medium"] = Device.RuntimePlatform == Device.iOS ? "Roboto-Medium" : "Roboto-Medium.ttf#Roboto-Medium";

            // Roboto-Light
            Application.Current.Resources["Roboto-Light"] = Device.RuntimePlatform == Device.iOS ? "Roboto-Light" : "Roboto-Light.ttf#Roboto-Light";
        }

        /// <summary>
        /// Fixed icon accent colours that do not depend on the theme. They are set once in the
        /// constructor, before SetResourceColors runs in OnStart.
        /// </summary>
        public static void SetResourceIconColors()
        {
            Application.Current.Resources["icon_purple"] = Xamarin.Forms.Color.FromHex("5856d6");
            Application.Current.Resources["icon_purple2"] = Xamarin.Forms.Color.FromHex("af52de");
            Application.Current.Resources["icon_blue1"] = Xamarin.Forms.Color.FromHex("007aff");
            Application.Current.Resources["icon_blue2"] = Xamarin.Forms.Color.FromHex("35AADC");
            Application.Current.Resources["icon_blue3"] = Xamarin.Forms.Color.FromHex("5756D5");
            Application.Current.Resources["icon_green"] = Xamarin.Forms.Color.FromHex("34C759");
            Application.Current.Resources["icon_pink"] = Xamarin.Forms.Color.FromHex("ff2d55");
            Application.Current.Resources["icon_orange"] = Xamarin.Forms.Color.FromHex("Fd9400");
            Application.Current.Resources["icon_yellow"] = Xamarin.Forms.Color.FromHex("ffcc00");
            Application.Current.Resources["icon_grey"] = Xamarin.Forms.Color.FromHex("8e8e93");
            Application.Current.Resources["icon_red"] = Xamarin.Forms.Color.FromHex("ff3b30");
        }

        /// <summary>
        /// Chooses light (0) or dark (1) SVG paths for the themed icons, then refreshes the weekday
        /// activity icons and the theme-independent icons. Unlike SetResourceColors, this index is
        /// only ever 0 or 1 and does not read Settings.LM or DM. There is no catch here, so an
        /// exception from the history read in SetResourceIconsForActiveDays reaches OnStart.
        /// </summary>
        public static void SetResourceIcons()
        {
            int idx = 0;
            var theme = AppInfo.RequestedTheme;
            idx = Settings.Thc switch
            {
                THC.Automatic => (theme == AppTheme.Unspecified || theme == AppTheme.Light) ? 0 : 1,
                THC.LightMode => 0,
                THC.DarkMode => 1,
                _ => 0
            };

            // This path is fixed and ignores the theme, unlike the FillResource keys below.
            Application.Current.Resources["BlackBackIcon"] = "resource://Japanese.Resources.chevronBlack.svg";

            FillResource("BackIcon", "chevron", idx);
            FillResource("EmptyIcon", "empty", idx);
            FillResource("HideIcon", "hide", idx);
            FillResource("SheetIcon", "sheet", idx);
            FillResource("HomePageIcon1", "1", idx);
            FillResource("HomePageIcon2", "2", idx);
            FillResource("HomePageIcon3", "3", idx);
            FillResource("HomePageIcon4", "4", idx);
            FillResource("HomePageIcon5", "5", idx);
            FillResource("HomePageHeaderIcon", "aplus", idx);
            FillResource("RightArrowIcon", "right-arrow", idx);

            SetResourceIconsForActiveDays();
            SetIcons();
        }

        /// <summary>
        /// Embedded-resource prefix for every icon path. File names are appended directly to it, so
        /// changing it moves every icon lookup.
        /// </summary>
        public static string _resourcesPath = "resource://Japanese.Resources.";

        public static void FillResource(string key, string value, int idx)
        {
            string[] theme = new string[3] { _resourcesPath + $"{value}_Light.svg", _resourcesPath + $"{value}_Dark.svg", _resourcesPath + $"{value}_Dark.svg" };
            Application.Current.Resources[key] = theme[idx];
        }

        /// <summary>
        /// Assigns icons that have no light or dark variants, so the same paths are set whatever
        /// the theme. Some keys share one file.
        /// </summary>
        public static void SetIcons()
        {
            Application.Current.Resources["Application"] = _resourcesPath + "application.svg";
            Application.Current.Resources["Audm"] = _resourcesPath + "audio.svg";
            Application.Current.Resources["Audp"] = _resourcesPath + "audio.svg";
            Application.Current.Resources["But"] = _resourcesPath + "button.svg";
            Application.Current.Resources["CardOptions"] = _resourcesPath + "card_options.svg";
            Application.Current.Resources["CardSelect"] = _resourcesPath + "card_select.svg";
            Application.Current.Resources["Card_views"] = _resourcesPath + "card_views.svg";
            Application.Current.Resources["Cards"] = _resourcesPath + "cards.svg";
            Application.Current.Resources["Concept"] = _resourcesPath + "concept.svg";
            Application.Current.Resources["Deck"] = _resourcesPath + "deck.svg";
            Application.Current.Resources["Deductpoints"] = _resourcesPath + "deduct_points.svg";
            Application.Current.Resources["Dictionary"] = _resourcesPath + "dictionary.svg";
            Application.Current.Resources["Experimental"] = _resourcesPath + "experimental.svg";
            Application.Current.Resources["Feedback"] = _resourcesPath + "feedback.svg";
            Application.Current.Resources["Font_size"] = _resourcesPath + "font_size.svg";
            Application.Current.Resources["Home"] = _resourcesPath + "home.svg";
            Application.Current.Resources["Introduction"] = _resourcesPath + "introduction.svg";
            Application.Current.Resources["Phrase_visible"] = _resourcesPath + "phrase_visible.svg";
            Application.Current.Resources["Points"] = _resourcesPath + "points.svg";
            Application.Current.Resources["Privacy_policy"] = _resourcesPath + "application.svg";
            Application.Current.Resources["Quiz_results"] = _resourcesPath + "quiz_results.svg";
            Application.Current.Resources["Resources"] = _resourcesPath + "resources.svg";
            Application.Current.Resources["Review_app"] = _resourcesPath + "review_app.svg";
            Application.Current.Resources["Screen_time"] = _resourcesPath + "screen_time.svg";
            Application.Current.Resources["Settings"] = _resourcesPath + "settings.svg";
            Application.Current.Resources["Speech"] = _resourcesPath + "speech.svg";
            Application.Current.Resources["Tems_and_condition"] = _resourcesPath + "tems_and_condition.svg";
            Application.Current.Resources["Increase_contrast"] = _resourcesPath + "increase_contrast.svg";
            Application.Current.Resources["Max_eng_words"] = _resourcesPath + "max_eng_words.svg";
            Application.Current.Resources["Phrase_meaning"] = _resourcesPath + "phrase_meaning.svg";
            Application.Current.Resources["Threshold_points"] = _resourcesPath + "threshold_points.svg";
            Application.Current.Resources["Repeat"] = _resourcesPath + "repeat.svg";
            Application.Current.Resources["Language"] = _resourcesPath + "language.svg";
            Application.Current.Resources["Status_bar"] = _resourcesPath + "status_bar.svg";
            Application.Current.Resources["Theme_colour"] = _resourcesPath + "theme_colour.svg";
            Application.Current.Resources["Threshold"] = _resourcesPath + "threshold.svg";
            Application.Current.Resources["Order"] = _resourcesPath + "order.svg";
            Application.Current.Resources["Adaptive"] = _resourcesPath + "adaptive.svg";
            Application.Current.Resources["Scope"] = _resourcesPath + "scope.svg";
        }

        /// <summary>
        /// First sets every weekday icon to the unchecked image for the current theme. It then
        /// switches a weekday to the checked image if there is a view-history row for it in the
        /// period from TIME2.Week.FromDate(). Resetting first means a day that was ticked earlier
        /// but is no longer in the period goes back to unchecked. In each 2×2 table the first index
        /// is the theme (0 light, 1 dark) and the second is unchecked (0) or checked (1).
        /// </summary>
        public static void SetResourceIconsForActiveDays()
        {
            var theme = AppInfo.RequestedTheme;
            int idx = Settings.Thc switch
            {
                THC.Automatic => (theme == AppTheme.Unspecified || theme == AppTheme.Light) ? 0 : 1,
                THC.LightMode => 0,
                THC.DarkMode => 1,
                _ => 0
            };

            Application.Current.Resources["MondayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["TuesdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["WednesdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["ThursdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["FridayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["SaturdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];
            Application.Current.Resources["SundayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 0];

            // Get data for last 7 days from database and mark the days that were active
            foreach (var item in DB.GetViewHistory(TIME2.Week.FromDate()))
            {
                // YYMMDD holds two digits each for year, month and day, read from positions 0, 2
                // and 4. A value shorter than six characters or containing non-digits throws here,
                // and an impossible date throws in the DateTime constructor. This method catches
                // neither.
                int day = Convert.ToInt32(item.YYMMDD.Substring(4, 2));
                int month = Convert.ToInt32(item.YYMMDD.Substring(2, 2));
                int year = Convert.ToInt32(item.YYMMDD.Substring(0, 2));

                // Two-digit year is relative to 2000
                DateTime newDay = new DateTime(2000 + year, month, day);

                // Several rows for the same day simply set the same key again, which has no
                // further effect.
                switch (newDay.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        Application.Current.Resources["MondayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Tuesday:
                        Application.Current.Resources["TuesdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Wednesday:
                        Application.Current.Resources["WednesdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Thursday:
                        Application.Current.Resources["ThursdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Friday:
                        Application.Current.Resources["FridayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Saturday:
                        Application.Current.Resources["SaturdayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                    case DayOfWeek.Sunday:
                        Application.Current.Resources["SundayActiveStatusIcon"] = new string[2, 2] { { _resourcesPath + "uncheck_Light.svg", _resourcesPath + "checked_Light.svg" }, { _resourcesPath + "uncheck_Dark.svg", _resourcesPath + "checked_Dark.svg" } }[idx, 1];
                        break;
                }
            }
        }

        void UpdatedVersionFirstLaunch()
        {
        }

        /// <summary>
        /// Runs from the constructor after VersionTracking.Track and after the tables are filled. A
        /// fresh install switches on card set 171 once. The first launch after an update calls
        /// UpdatedVersionFirstLaunch instead, and other launches do nothing here.
        /// </summary>
        public void VersionChecks()
        {
            // Check if this is a fresh install or not
            if (VersionTracking.IsFirstLaunchEver)
            {
                DB.UpdateCardSetIsToggled(true, 171); // Compulsory subject
            }
            else
            {
                if (VersionTracking.IsFirstLaunchForCurrentVersion)
                {
                    UpdatedVersionFirstLaunch();
                }
            }
        }
    }

    public partial class App : Application
    {
        /// <summary>
        /// Represents an application color constant.
        /// </summary>
        public static Color grey00 = Xamarin.Forms.Color.FromHex("000000");
        /// <summary>
        /// These colours are the column entries in SetResourceColors' arrays. Static field
        /// initializers run before any static member of App is first used, so the colours exist
        /// before SetResourceColors reads them.
        /// </summary>
        public static Color grey05 = Xamarin.Forms.Color.FromHex("050505");
        public static Color grey10 = Xamarin.Forms.Color.FromHex("050505");
        public static Color grey11 = Xamarin.Forms.Color.FromHex("111111");
        public static Color grey1C = Xamarin.Forms.Color.FromHex("1C1C1C");
        public static Color grey21 = Xamarin.Forms.Color.FromHex("212121");
        public static Color grey28 = Xamarin.Forms.Color.FromHex("282828");
        public static Color grey33 = Xamarin.Forms.Color.FromHex("333333");
        public static Color grey3D = Xamarin.Forms.Color.FromHex("3D3C41");
        public static Color grey44 = Xamarin.Forms.Color.FromHex("444444");
        public static Color grey55 = Xamarin.Forms.Color.FromHex("555555");
        public static Color grey66 = Xamarin.Forms.Color.FromHex("666666");
        public static Color grey88 = Xamarin.Forms.Color.FromHex("888888");
        public static Color grey99 = Xamarin.Forms.Color.FromHex("999999");
        public static Color greyAA = Xamarin.Forms.Color.FromHex("AAAAAA");
        public static Color greyBB = Xamarin.Forms.Color.FromHex("BBBBBB");
        public static Color greyCC = Xamarin.Forms.Color.FromHex("CCCCCC");
        public static Color greyD0 = Xamarin.Forms.Color.FromHex("D0D0D0");
        public static Color greyDF = Xamarin.Forms.Color.FromHex("DFDFDF");
        public static Color greyEF = Xamarin.Forms.Color.FromHex("EFEFF4");
        public static Color greyF2 = Xamarin.Forms.Color.FromHex("F2F2F2");
        public static Color greyF6 = Xamarin.Forms.Color.FromHex("F6F6F6");
        public static Color greyFC = Xamarin.Forms.Color.FromHex("FCFCFC");
        public static Color greyFF = Xamarin.Forms.Color.FromHex("FFFFFF");
        public static Color redFF0 = Xamarin.Forms.Color.FromHex("FF0000");
        public static Color red990 = Xamarin.Forms.Color.FromHex("990000");
        public static Color grn090 = Xamarin.Forms.Color.FromHex("009900");
    }
}
