/*
 * Launches the Android app through its splash screen in an in-process Android runtime and drives
 * it by setting text and clicking views on the main looper, with an asset server on a fixed port
 * as the hub. Each test starts that server and sets the hub URL and data folder variables, and a
 * static data folder is shared by every test in the process. Resumed activities flow into a
 * blocking queue: WaitFor takes from it until the wanted type appears, and Open launches, skips
 * splash screens, then navigates. Two tests check views directly, one rebuilding a list field and
 * one matching every layout's bindings to view models by reflection.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.Views;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.ViewModels;
using DrabeLix.Common.Configuration.DataAccess;
using DrabeLix.Common.CustomEntities;
using DrabeLix.Common.CustomEntities.Asset;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid;
using DrabeLix.Droid.Views;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The app started as Android starts it, in the Android stand-in, against the asset
    /// server stand-in: splash, Setup, App, first screen, then the user's taps.
    /// </summary>
    public class DroidAppTests : IDisposable
    {
        /// <summary>The app sets itself up once a process, so its data stay in one folder.</summary>
        private static readonly string Data = Path.Combine(Path.GetTempPath(), "drabelix-app-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The server is built on the fixed port that DRABELIX_APPHUB_URL then names, and it is
        /// stopped in Dispose.
        /// </summary>
        private readonly WebApplication server;
        /// <summary>
        /// Activities are queued in the order they are resumed, fed by the ActivityThread event and
        /// drained by WaitFor. Activities that an earlier wait skipped stay queued.
        /// </summary>
        private readonly BlockingCollection<Activity> resumed = new BlockingCollection<Activity>();

        public DroidAppTests()
        {
            server = AssetServer.Program.Build(new[] { "--port", "5191" });
            server.StartAsync().GetAwaiter().GetResult();
            System.Environment.SetEnvironmentVariable("DRABELIX_APPHUB_URL", "http://127.0.0.1:5191");
            // The folder is created before the variable points at it.
            Directory.CreateDirectory(Data);
            System.Environment.SetEnvironmentVariable("DRABELIX_DATA", Data);

            // Resources are looked up from the app assembly and from the Resources folder under
            // the test's base directory.
            ResourceTable.AppAssembly = typeof(Setup).Assembly;
            ResourceTable.Directory = Path.Combine(AppContext.BaseDirectory, "Resources");
            // The static event is subscribed per instance and unsubscribed in Dispose, so an
            // earlier test's queue stops receiving activities.
            ActivityThread.ActivityResumed += resumed.Add;
        }

        public void Dispose()
        {
            ActivityThread.ActivityResumed -= resumed.Add;
            server.StopAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Takes resumed activities until one is a T, discarding the others. The 30-second deadline
        /// covers all takes, so each round waits only for the time left. When no activity arrives
        /// in time, TryTake returns false and a TimeoutException names the type.
        /// </summary>
        private T WaitFor<T>() where T : Activity
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (resumed.TryTake(out var activity, deadline - DateTime.UtcNow))
            {
                if (activity is T screen)
                {
                    return screen;
                }
            }

            throw new TimeoutException(typeof(T).Name + " was not opened");
        }

        private static void OnMain(Action action) => Looper.MainLooper.Invoke(action);

        private static void Type(Activity screen, int id, string text) => OnMain(() => screen.FindViewById<TextView>(id).Text = text);

        private static void Tap(Activity screen, int id) => OnMain(() => screen.FindViewById(id).PerformClick());

        /// <summary>
        /// Polls every 100 ms, for up to 15 seconds, for a showing alert dialog button whose text
        /// equals the label, then clicks it. The ids -1, -2 and -3 are the positive, negative and
        /// neutral button slots, and empty slots come back null and are skipped. The lookup and the
        /// click are separate main-looper calls.
        /// </summary>
        private static void TapDialogButton(string label)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (DateTime.UtcNow < deadline)
            {
                Button button = null;
                OnMain(() => button = Dialog.Showing.OfType<AlertDialog>()
                    .SelectMany(d => new[] { -1, -2, -3 }.Select(d.GetButton))
                    .FirstOrDefault(b => b != null && b.Text == label));
                if (button != null)
                {
                    OnMain(() => button.PerformClick());
                    return;
                }

                System.Threading.Thread.Sleep(100);
            }

            throw new TimeoutException("no dialog button " + label);
        }

        /// <summary>Starts the app from the launcher, with no screen left from an earlier test.</summary>
        private static void Launch() => OnMain(() =>
        {
            // Screens and dialogs left by an earlier test are closed before the new launch.
            foreach (var screen in ActivityThread.Activities)
            {
                screen.Finish();
            }

            // Showing is copied with ToList, so the loop does not read the collection that
            // dismissals change.
            foreach (var dialog in Dialog.Showing.ToList())
            {
                dialog.Dismiss();
            }

            // A new Application becomes the static context before its OnCreate runs.
            var application = new Application();
            Application.Context = application;
            application.OnCreate();
            // A main/launcher intent aimed at the splash screen starts the app as the home screen
            // would.
            application.StartActivity(new Intent(Intent.ActionMain) { Component = typeof(SplashScreenActivity) }.AddCategory(Intent.CategoryLauncher));
        });

        /// <summary>Launches the app and waits for its first screen (terms or sign-in), then opens
        /// the screen of the request.</summary>
        private T Open<T>(MvxShowViewModelRequest request) where T : Activity
        {
            // Splash screens may resume more than once. The loop discards them and stops at the
            // first other activity, which is not returned.
            Launch();
            while (WaitFor<Activity>() is SplashScreenActivity)
            {
            }

            // The request goes through the view dispatcher that the started app has registered.
            OnMain(() => MvxServiceRegistry.Resolve<IMvxViewDispatcherProvider>().Dispatcher.RequestNavigate(request));
            return WaitFor<T>();
        }

        [Fact]
        public void FirstRunShowsTermsThenSignInReachesMainScreen()
        {
            Launch();

            var terms = WaitFor<TermsAndConditions>();
            // The accept button opens a confirmation, and its Agree button must be tapped before
            // sign-in appears.
            Tap(terms, Resource.Id.btnAccept);
            TapDialogButton("Agree");

            var signIn = WaitFor<Authentication>();
            // The customer code is typed in capitals, and the main screen's header must show the
            // same text.
            Type(signIn, Resource.Id.txtCustomer, "DEMO");
            Type(signIn, Resource.Id.txtLogin, "admin");

            // A wrong password is refused with a message and the sign-in screen stays open.
            Type(signIn, Resource.Id.txtPassword, "wrong");
            Tap(signIn, Resource.Id.btnSubmit);
            // OK closes the refusal message, and the sign-in activity must still be on top
            // afterwards.
            TapDialogButton("OK");
            Assert.Same(signIn, ActivityThread.TopActivity);

            Type(signIn, Resource.Id.txtPassword, "admin");
            Tap(signIn, Resource.Id.btnSubmit);

            var main = WaitFor<MainView>();
            Assert.Equal("DEMO", main.ViewModel.HeaderCustomerName);
        }

        /// <summary>The asset tags screen's Add dialog: a Save the screen refuses (nothing entered)
        /// leaves the dialog open to fill in; Cancel closes it.</summary>
        [Fact]
        public void TagsAddDialogStaysOpenWhenItsSaveIsRefused()
        {
            // The asset configuration a synchronisation brings: the UPC shown on the device.
            AssetContext.Instance.AssetConfiguration = new DynamicAssetConfiguration { Upc = new StringFieldConfiguration(50) { VisibleOnMobileDevice = true } };
            // Asset 1001's tags open as if from the association editor, and the configuration set
            // above makes the UPC field visible.
            var tags = Open<AssetTagsView>(new MvxShowViewModelRequest
            {
                ViewModelType = typeof(AssetTagsViewModel),
                RequestedFromType = typeof(AssociationEditViewModel),
                Bag = new AssetTagsViewModel.ViewModelBag { AssetId = 1001 }
            });

            Tap(tags, Resource.Id.btnTagAdd);
            // Save with nothing entered brings up a message. OK closes only that message, and the
            // Add dialog must still be showing.
            TapDialogButton("Save");
            TapDialogButton("OK");
            Assert.Contains(Dialog.Showing, d => d.Title == "Add asset tag");
            TapDialogButton("Cancel");
            Assert.DoesNotContain(Dialog.Showing, d => d.Title == "Add asset tag");
        }

        /// <summary>Enter in the search box (a hardware key or a scanner wedge) starts the search, as
        /// the keyboard's Search key does.</summary>
        [Fact]
        public void EnterInTheSearchBoxStartsTheSearch()
        {
            var search = Open<SearchView>(new MvxShowViewModelRequest { ViewModelType = typeof(SearchAssetsViewModel), RequestedFromType = typeof(MainViewModel) });
            Type(search, Resource.Id.txtSearch, "A-1001");
            // The editor action is fired directly with Unspecified, and the view model's Filter
            // must then hold the typed text.
            OnMain(() => search.FindViewById<EditText>(Resource.Id.txtSearch).OnEditorAction(Android.Views.InputMethods.ImeAction.Unspecified));
            Assert.Equal("A-1001", search.ViewModel.Filter);
        }

        /// <summary>A tag saved in the Add dialog is the tag selected afterwards.</summary>
        [Fact]
        public void TagsAddDialogSelectsTheTagItSaved()
        {
            AssetContext.Instance.AssetConfiguration = new DynamicAssetConfiguration { Upc = new StringFieldConfiguration(50) { VisibleOnMobileDevice = true } };
            var tags = Open<AssetTagsView>(new MvxShowViewModelRequest
            {
                ViewModelType = typeof(AssetTagsViewModel),
                RequestedFromType = typeof(AssociationEditViewModel),
                Bag = new AssetTagsViewModel.ViewModelBag { AssetId = 1001 }
            });

            Tap(tags, Resource.Id.btnTagAdd);
            // The UPC is typed straight into the field of the dialog found by its title.
            OnMain(() => Dialog.Showing.First(d => d.Title == "Add asset tag").FindViewById<TextView>(Resource.Id.upcEditText).Text = "T-NEW-1");
            TapDialogButton("Save");

            // The selection is polled because it may change after Save returns.
            CoreWiringTests.Wait(() => tags.ViewModel.SelectedAssetTag?.Upc == "T-NEW-1");
        }

        /// <summary>A tag added and saved, then a synchronised tag deleted and saved: the added
        /// tag is still waiting to be uploaded.</summary>
        [Fact]
        public void TagsDeletingASynchronisedTagKeepsAnAddedTagForUpload()
        {
            var request = new MvxShowViewModelRequest
            {
                ViewModelType = typeof(AssetTagsViewModel),
                RequestedFromType = typeof(AssociationEditViewModel),
                Bag = new AssetTagsViewModel.ViewModelBag { AssetId = 1001 }
            };
            // The manager counts the stored tag changes by modification type.
            var manager = new DrabeLix.Common.Managers.AssetTagsManager();
            Launch();
            // The app is started, and past the splash, before the store is written directly. Open
            // below launches it again.
            while (WaitFor<Activity>() is SplashScreenActivity)
            {
            }

            AssetContext.Instance.AssetConfiguration = new DynamicAssetConfiguration { Upc = new StringFieldConfiguration(50) { VisibleOnMobileDevice = true } };
            // Asset 1001's tag as a synchronisation brings it, with nothing left to upload.
            using (var connection = new DrabeLix.Common.Managers.DatabaseManager().GetConnection())
            {
                // insert or replace lets this row be written again when the shared data folder
                // already holds it.
                connection.CreateCommand("insert or replace into AssetTags (ID, AssetID, Upc) values (1, 1001, 'A-1001-B')").ExecuteNonQuery();
            }
            // Clearing the modification state means only the changes made below are counted.
            manager.ResetModificationState();

            var tags = Open<AssetTagsView>(request);
            Tap(tags, Resource.Id.btnTagAdd);
            OnMain(() => Dialog.Showing.First(d => d.Title == "Add asset tag").FindViewById<TextView>(Resource.Id.upcEditText).Text = "T-NEW-2");
            TapDialogButton("Save");
            // Done stores the screen's changes. The wait then polls until exactly one Added record
            // exists.
            OnMain(tags.ViewModel.DoDoneCommand);
            CoreWiringTests.Wait(() => manager.GeItemsCount(Convert.ToByte(AssetTagViewModel.AssetTagModificationType.Added)) == 1);

            // Opening again relaunches the app, and the list must show both the synchronised tag
            // and the one just added.
            tags = Open<AssetTagsView>(request);
            CoreWiringTests.Wait(() => tags.ViewModel.ListViewAssetTags?.Count == 2);
            OnMain(() => tags.ViewModel.DoSelectItemCommand(tags.ViewModel.ListViewAssetTags.Single(t => t.Upc == "A-1001-B")));
            // Removing the selected synchronised tag and pressing Done stores one Deleted change.
            OnMain(tags.ViewModel.DoRemoveItemCommand);
            OnMain(tags.ViewModel.DoDoneCommand);
            CoreWiringTests.Wait(() => manager.GeItemsCount(Convert.ToByte(AssetTagViewModel.AssetTagModificationType.Deleted)) == 1);

            // The Added change from the first visit must still be among the first 100 Added items.
            Assert.Contains(manager.GetItems(0, 100, Convert.ToByte(AssetTagViewModel.AssetTagModificationType.Added)), t => t.Upc == "T-NEW-2");
        }

        /// <summary>Find Assets resumed with the filter it was left with offers no next page when
        /// the filter's rows all fit on the first.</summary>
        [Fact]
        public void FindAssetsResumedWithItsFilterOffersNoPageBeyondItsRows()
        {
            var request = new MvxShowViewModelRequest { ViewModelType = typeof(AssetListFindViewModel), RequestedFromType = typeof(MainViewModel), Bag = new AssetListFindViewModel.ViewModelBag() };
            // The screen is opened before the configuration and rows are written, and the search
            // runs after both.
            var find = Open<AssetListFindView>(request);
            // The asset configuration a synchronisation brings (UPC searched), and more assets on
            // the device than a page holds.
            AssetContext.Instance.AssetConfiguration = new DynamicAssetConfiguration { Upc = new StringFieldConfiguration(50) { VisibleOnMobileDevice = true, UsedForSearch = true } };
            using (var connection = new DrabeLix.Common.Managers.DatabaseManager().GetConnection())
            {
                // The recursive query makes ids 5001 through 5060, which is 60 assets, each with
                // the UPC 'A-' followed by its id. insert or replace lets a rerun write them
                // again.
                connection.CreateCommand("with recursive n(i) as (select 5001 union all select i + 1 from n where i < 5060) insert or replace into Assets (ID, Upc, ModificationTime) select i, 'A-' || i, '2026-06-01 09:00:00' from n").ExecuteNonQuery();
            }

            // "A-5007" searched; the screen saves its state, as it does when it stops.
            Type(find, Resource.Id.txtSearch, "A-5007");
            // The Search action runs the query, and the wait expects the single row A-5007.
            OnMain(() => find.FindViewById<EditText>(Resource.Id.txtSearch).OnEditorAction(Android.Views.InputMethods.ImeAction.Search));
            CoreWiringTests.Wait(() => find.ViewModel.ListViewAssets?.Count == 1);
            // SaveInstanceState is called directly on the main looper.
            OnMain(find.ViewModel.SaveInstanceState);

            // Resume opens the list again from that state.
            request.Bag = new AssetListFindViewModel.ViewModelBag { RestoreState = true };
            // The same request, now with RestoreState true, goes through the dispatcher without
            // relaunching the app.
            OnMain(() => MvxServiceRegistry.Resolve<IMvxViewDispatcherProvider>().Dispatcher.RequestNavigate(request));
            find = WaitFor<AssetListFindView>();

            CoreWiringTests.Wait(() => find.ViewModel.ListViewAssets?.Count == 1);
            // The single row fits on the first page, so no next page may be offered even though 60
            // assets exist.
            Assert.False(find.ViewModel.CanNavigateNext);
        }

        /// <summary>The map with "show my location" on puts the device's position on it.</summary>
        [Fact]
        public void MapShowsTheDevicesPositionWhenAsked()
        {
            // The position is set before the map opens and cleared in finally, so no later test
            // sees it.
            System.Environment.SetEnvironmentVariable("DRABELIX_GPS", "51.5007,-0.1246");
            try
            {
                // The map opens for location 10, as if from the locations screen.
                var map = Open<AssetsMapView>(new MvxShowViewModelRequest { ViewModelType = typeof(AssetsMapViewModel), RequestedFromType = typeof(OfflineLocationsViewModel), Bag = new AssetsMapViewModel.ViewModelBag { LocationId = 10 } });
                Tap(map, Resource.Id.btn_map_settings);
                var settings = WaitFor<MapSettingsView>();
                OnMain(() => settings.Preferences.First(p => p.Title == "Show my location").PerformClick());
                // Back is pressed on the settings screen to return to the map.
                OnMain(settings.OnBackPressed);

                var shown = false;
                CoreWiringTests.Wait(() =>
                {
                    // The markers are read on the main looper in each poll until one titled
                    // Current Location sits at the position set above.
                    OnMain(() => shown = Android.Gms.Maps.GoogleMap.Shown.Markers.Any(m => m.Title == "Current Location" && m.Position.Latitude == 51.5007 && m.Position.Longitude == -0.1246));
                    return shown;
                });
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("DRABELIX_GPS", null);
            }
        }

        [Fact]
        public void AListFieldShowsEachItemOnceWhenItsViewIsMadeAgain()
        {
            // The editor describes a required list field with a single item.
            var editor = new DrabeLix.Core.Model.AssetEdit.ListBoxPropertyEditor
            {
                Title = "Colour",
                IsRequired = true,
                FieldConfiguration = new ListFieldConfiguration("Colours"),
                DataSource = new List<DrabeLix.Common.Entities.ListFieldItem> { new DrabeLix.Common.Entities.ListFieldItem(1, "Colours", "Red", "Red") },
            };
            var field = new DrabeLix.Droid.Controls.ListField(editor, null);
            var inflater = LayoutInflater.From(new Application());

            // The view is created twice on the same field. A count of 2 on the second view shows
            // its adapter gained nothing from the first creation.
            field.OnCreateView(inflater, null, null);
            var view = field.OnCreateView(inflater, null, null);

            Assert.Equal(2, view.FindViewById<Spinner>(Resource.Id.DropDownList).Adapter.Count);
        }

        /// <summary>Every layout inflates; a screen's layout (the one its view's code loads) binds
        /// views' properties to properties its view model has, and a list's row template to
        /// properties of the list's items.</summary>
        [Fact]
        public void EveryLayoutInflatesAndBindsWhatItsViewModelHas()
        {
            // Maps each layout id in Resource.Layout to its name, keeping only fields whose XML
            // file exists.
            var layouts = typeof(Resource.Layout).GetFields().Where(f => File.Exists(Path.Combine(ResourceTable.Directory, "layout", f.Name + ".xml")))
                .ToDictionary(f => (int)f.GetValue(null), f => f.Name);
            // Faults are collected rather than asserted one by one, so a single failure lists them
            // all.
            var faults = new List<string>();
            // These are the layouts checked against a view model. A layout with MvxBind that is
            // missing from this set is reported below.
            var bound = new HashSet<string>();
            XNamespace local = "http://schemas.android.com/apk/res-auto";

            // Checks each element that is a known view type and has an MvxBind attribute. Each
            // binding's target must be a property or event of the view type, and its source path
            // must resolve through source's properties step by step, where a missing step yields
            // null. An ItemsSource with a row template recurses into the template with the list's
            // item type as source.
            void Check(string layout, Type source)
            {
                bound.Add(layout);
                foreach (var element in XDocument.Load(Path.Combine(ResourceTable.Directory, "layout", layout + ".xml")).Descendants())
                {
                    var view = LayoutInflater.FindViewType(element.Name.LocalName);
                    var bind = (string)element.Attribute(local + "MvxBind");
                    foreach (var binding in view == null || bind == null ? new List<MvxBindingDescription>() : MvxBindingDescription.Parse(bind))
                    {
                        // For a path such as A.B, this takes source's property A, then B on A's
                        // type, ending with B's type, or null.
                        var type = binding.SourcePath.Split('.').Aggregate(source, (t, name) => t?.GetProperty(name)?.PropertyType);
                        var template = (string)element.Attribute(local + "MvxItemTemplate");
                        // && binds tighter than ||, so this is a fault when the target is neither
                        // a property nor an event, or when the path does not resolve.
                        if (view.GetProperty(binding.TargetName) == null && view.GetEvent(binding.TargetName) == null || type == null)
                        {
                            faults.Add(layout + ": " + view.Name + "." + binding.TargetName + " to " + source.Name + "." + binding.SourcePath);
                        }
                        else if (binding.TargetName == "ItemsSource" && template != null)
                        {
                            // The item type is the T of the first IEnumerable<T> among the type's
                            // interfaces or the type itself. First throws when there is none.
                            Check(template.Replace("@layout/", ""), type.GetInterfaces().Append(type).First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0]);
                        }
                    }
                }
            }

            // Screens are the types in the app assembly that derive, at any depth, from
            // MvxBindingActivityView<TViewModel>, and TViewModel is the source for their layouts.
            foreach (var screen in typeof(Setup).Assembly.GetTypes())
            {
                var activity = screen.BaseType;
                while (activity != null && !(activity.IsGenericType && activity.GetGenericTypeDefinition() == typeof(MvxBindingActivityView<>)))
                {
                    activity = activity.BaseType;
                }

                // Types that are not such screens yield no byte arrays, and methods without a body
                // yield an empty one.
                foreach (var il in activity == null ? new byte[0][] : screen.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(m => m.GetMethodBody()?.GetILAsByteArray() ?? new byte[0]))
                {
                    // ldc.i4 <a layout id>
                    for (var i = 0; i + 4 < il.Length; i++)
                    {
                        // The bound i + 4 < il.Length keeps the four bytes after the opcode inside
                        // the array. BitConverter reads them as an int, and any value that equals
                        // a layout id is taken as a layout the screen loads.
                        if (il[i] == 0x20 && layouts.TryGetValue(BitConverter.ToInt32(il, i + 1), out var layout))
                        {
                            Check(layout, activity.GetGenericArguments()[0]);
                        }
                    }
                }
            }

            // Each layout must inflate on the main looper, and every element other than fragment
            // must name a known view type.
            OnMain(() =>
            {
                foreach (var layout in layouts)
                {
                    LayoutInflater.From(new Application()).Inflate(layout.Key, null, false);
                    var xml = File.ReadAllText(ResourceTable.LayoutFile(layout.Key));
                    faults.AddRange(XDocument.Parse(xml).Descendants().Where(e => e.Name.LocalName != "fragment" && LayoutInflater.FindViewType(e.Name.LocalName) == null).Select(e => layout.Value + ": no view " + e.Name.LocalName));
                    // A layout with MvxBind text that Check never reached has no view model to
                    // bind to.
                    if (xml.Contains("MvxBind") && !bound.Contains(layout.Value))
                    {
                        faults.Add(layout.Value + ": no view model");
                    }
                }
            });
            Assert.Empty(faults);
        }
    }
}
