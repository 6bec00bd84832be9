/*
 * Drives the main dashboard's charts and the inventory screen's drawer inside a signed-in session
 * that a CoreWiringTests instance provides. Each test instance makes that instance as a field,
 * signs in through CoreWiringTests.SignIn in its constructor and disposes it in Dispose, so what
 * it sets up lasts for a single test.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.IoC;
using DrabeLix.Core.ViewModels;
using DrabeLix.Droid.Views;
using Xunit;
using Location = DrabeLix.Common.Entities.Locations.Location;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The dashboard's charts and the inventory screen's help, signed in to the asset server
    /// stand-in that CoreWiringTests starts.
    /// </summary>
    public class DashboardHelpTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this set-up is in place when
        /// SignIn runs.
        /// </summary>
        private readonly CoreWiringTests wiring = new CoreWiringTests();

        /// <summary>
        /// Supplies a new Activity as the current top activity to code that asks the registry for
        /// one. AssetServerTests registers it too.
        /// </summary>
        internal class TopActivity : Cirrious.MvvmCross.Droid.Interfaces.IMvxAndroidCurrentTopActivity
        {
            public Activity Activity { get; } = new Activity();
        }

        public DashboardHelpTests()
        {
            CoreWiringTests.SignIn();
        }

        public void Dispose()
        {
            wiring.Dispose();
        }

        [Fact]
        public void ReportsShowTheServersChartsWithTheirFiguresAndKeepTheExpandedState()
        {
            var activity = new Activity();
            var charts = new LinearLayout(activity);
            var dashboard = new MainDashboardViewModel();
            // Each chart the view model builds is added to the local layout through the view's own
            // AddChart.
            dashboard.ChartBuildAction = (settings, info, data) => MainDashboardView.AddChart(activity, charts, dashboard, settings, info, data);

            dashboard.DataBind();

            // A title and a body per chart that the server's configuration names, collapsed at first.
            CoreWiringTests.Wait(() => charts.ChildCount == 6);
            var title = (TextView)charts.GetChildAt(0);
            var body = (LinearLayout)charts.GetChildAt(1);
            Assert.Equal("Assets by location", title.Text);
            Assert.Equal(ViewStates.Gone, body.Visibility);
            // The click runs on the main looper, as view events do, and the body is visible after
            // it.
            Looper.MainLooper.Invoke(() => title.PerformClick());
            Assert.Equal(ViewStates.Visible, body.Visibility);
            Assert.Equal("Head Office: 4", ((TextView)body.GetChildAt(0)).Text);
            // A new view model reports true for 1, so the expanded state outlives the instance
            // that was clicked.
            Assert.True(new MainDashboardViewModel().GetExpandedState(1));
        }

        [Fact]
        public void TheInventoryScreensDrawerOpensTheHelpAtItsInventorySection()
        {
            var navigations = new CoreViewModelTests.TestDispatcher();
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(navigations);
            // The inventory screen's progress display, which the Android setup provides.
            DrabeLix.Droid.Utils.InventoryProcessDisplayer.Setup();
            MvxServiceRegistry.RegisterInstance<Cirrious.MvvmCross.Droid.Interfaces.IMvxAndroidCurrentTopActivity>(new TopActivity());
            OfflineInventoryViewModel inventory;
            // The bag, location 12 marked as a leaf, is provided only for the constructor call
            // inside the using block.
            using (MvxSimpleIoCContainer.Current.ProvideBag(new OfflineInventoryViewModel.ViewModelBag { Location = new Location { ID = 12, IsLeaf = true } }))
            {
                inventory = new OfflineInventoryViewModel();
            }

            // The screen loads its list on a worker thread; it finishes here, in this test's store.
            CoreWiringTests.Wait(() => inventory.ListViewAssets != null);

            // The drawer items are built first, so Help can be found by its caption and executed.
            inventory.UpdateDrawerState();
            inventory.SelectDrawerItemCommand.Execute(inventory.LeftDrawerItems.Find(item => item.Caption == "Help"));

            // The dispatcher only records navigation requests, and the Help request must carry
            // section=inventory.
            var help = navigations.Requests.Find(request => request.ViewModelType == typeof(HelpViewModel));
            Assert.Contains(new KeyValuePair<string, string>("section", "inventory"), help.ParameterValues);
        }
    }
}
