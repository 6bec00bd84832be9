/*
 * Exercises two parts of the MVVM framework the app builds on: the SQLite plug-in, loaded through
 * a plug-in manager and resolved from the service registry, and view-model navigation. The first
 * test builds a table from the attributes on Sample, then inserts, updates and queries rows,
 * checking that raw query results are typed by the table's declared columns. The second test sends
 * RequestNavigate through a dispatcher that loads the target view model at once, so the target's
 * constructor arguments and its bag can be checked. Both tests register instances in the static
 * registry before anything resolves them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.Sqlite;
using Cirrious.MvvmCross.Interfaces.ViewModels;
using Cirrious.MvvmCross.Interfaces.Views;
using Cirrious.MvvmCross.ViewModels;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// Implementing the consumer interface is what lets
    /// this.GetService&lt;ISQLiteConnectionFactory&gt;() be called on the test.
    /// </summary>
    public class MvvmCrossTests : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// The raw query below selects from a table named Samples, and that query must match a row
        /// for the test to pass.
        /// </summary>
        [Table("Samples")]
        [SQLite.Table("Ignored")]
        public class Sample : IBusinessEntity
        {
            [PrimaryKey, AutoIncrement]
            public int ID { get; set; }

            /// <summary>
            /// The property is stored under the column Name, so raw SQL must filter on Name and not
            /// Title.
            /// </summary>
            [Column("Name")]
            [SQLite.Column("Name")]
            public string Title { get; set; }

            public DateTime Seen { get; set; }

            public bool Active { get; set; }

            /// <summary>
            /// Ignore keeps the dictionary out of the table, so saving a Sample whose Values is set
            /// still works.
            /// </summary>
            [Ignore]
            public Dictionary<string, object> Values { get; set; }
        }

        [Fact]
        public void SqliteStoresEntitiesAndReturnsRowsTypedByDeclaredColumnTypes()
        {
            // The variable is filled only when it is empty, so a value set outside the test is
            // kept.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRABELIX_DATA")))
            {
                Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-tests"));
            }

            // A new GUID per run gives a fresh database, so the count of 2 checked later is not
            // raised by rows from earlier runs.
            var name = "mvx-" + Guid.NewGuid() + ".sdf";
            // A plug-in manager is registered first because the loader on the next line loads the
            // plug-in through the manager.
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            var factory = this.GetService<ISQLiteConnectionFactory>();

            using (var connection = factory.Create(name))
            {
                connection.CreateTable<Sample>();
                var seen = new DateTime(2024, 5, 6, 7, 8, 9);
                var sample = new Sample { Title = "a", Seen = seen, Active = true, Values = new Dictionary<string, object>() };
                // Trace: this save inserts "a" and gives it an ID, the next inserts "b", and the
                // save after the rename updates the first row to "c", leaving two rows.
                connection.SaveItem(sample);
                connection.SaveItem(new Sample { Title = "b" });
                sample.Title = "c";
                connection.SaveItem(sample);

                // SeenAt is an alias, so no declared column gives its type, and cnt comes from a
                // subquery over the whole table.
                var command = connection.CreateCommand("select ID, Name, Seen, Seen as SeenAt, Active, (select count(*) from Samples) as cnt from Samples where Name = @name");
                command.Bind("@name", "c");
                // The table name passed here is what lets declared column types drive the
                // conversion, and Single fails unless exactly one row is named "c".
                var row = command.ExecuteQuery("Samples").Single();

                // These casts hold only because values come back converted: ID as int, Seen as
                // DateTime, Active as bool.
                Assert.Equal(sample.ID, (int)row["ID"]);
                Assert.Equal(seen, (DateTime)row["Seen"]);
                // A name the table lacks comes as SQLite gives it.
                Assert.Equal("2024-05-06 07:08:09", row["SeenAt"]);
                Assert.True((bool)row["Active"]);
                Assert.Equal(2, (int)row["cnt"]);
                // Ordering by ID yields "c" then "b", showing the third save replaced "a" rather
                // than adding a third row.
                Assert.Equal(new[] { "c", "b" }, connection.Table<Sample>().OrderBy(s => s.ID).Select(s => s.Title));
                // DeleteItem returns the number of rows removed, which is 1 for an existing ID.
                Assert.Equal(1, connection.DeleteItem<Sample>(sample.ID));
            }

            // The database outlives the disposed connection and is still found by the same name.
            Assert.True(factory.DatabaseExists(name));
        }

        public class Bag : IViewModelBag
        {
            public string Note { get; set; }
        }

        public class SourceViewModel : MvxViewModel
        {
            public void Go()
            {
                // The anonymous object's values reach the target constructor by position, since
                // their names differ from the parameter names; Unused has no fourth parameter to
                // fill, so "Full/All/True" is what arrives.
                RequestNavigate<TargetViewModel>(new Bag { Note = "bag" }, new { Mode = "Full", Name = "All", LoadProps = true, Unused = 1 });
            }
        }

        public class TargetViewModel : MvxViewModel
        {
            public readonly Bag Bag = MvxSimpleIoCContainer.Current.TryResolveBagInstance<Bag>();

            public TargetViewModel(string syncModeStr, string syncModeName, bool firstStep)
            {
                // Read while the constructor runs, as the app's view models key their state by it.
                Values = syncModeStr + "/" + syncModeName + "/" + firstStep + "/" + RequestedFromType.Name;
            }

            public string Values { get; private set; }
        }

        /// <summary>
        /// Serves as both provider and dispatcher, so a view model's navigation request reaches
        /// RequestNavigate here, which loads the target at once and keeps it in Shown instead of
        /// showing a view.
        /// </summary>
        private class TestDispatcher : IMvxViewDispatcher, IMvxViewDispatcherProvider
        {
            public IMvxViewModel Shown;
            public IMvxViewDispatcher Dispatcher => this;
            public bool RequestNavigate(MvxShowViewModelRequest request)
            {
                Shown = new MvxViewModelLoader().LoadViewModel(request);
                return true;
            }
            public bool RequestClose(IMvxViewModel whichViewModel) => true;
            /// <summary>
            /// Runs the action inline on the calling thread.
            /// </summary>
            public bool RequestMainThreadAction(Action action) { action(); return true; }
        }

        [Fact]
        public void RequestNavigateHandsValuesToTheTargetConstructorInOrderAndTheBagToTheTarget()
        {
            var dispatcher = new TestDispatcher();
            // Registered before Go, so the navigation request finds this dispatcher.
            MvxServiceRegistry.RegisterInstance<IMvxViewDispatcherProvider>(dispatcher);

            new SourceViewModel().Go();

            var target = Assert.IsType<TargetViewModel>(dispatcher.Shown);
            Assert.Equal("Full/All/True/SourceViewModel", target.Values);
            Assert.Equal("bag", target.Bag.Note);
            Assert.Equal(typeof(SourceViewModel), target.RequestedFromType);
            // Once loading has finished, the bag can no longer be resolved, so it goes to the one
            // target only.
            Assert.Null(MvxSimpleIoCContainer.Current.TryResolveBagInstance<Bag>());
        }
    }
}
