/*
 * Each test gets a new data folder through DRABELIX_DATA, a new plugin manager and the SQLite
 * plugin, so the store it opens starts empty. Store tests first create the tables they need with
 * raw SQL through Execute. They then go through the managers and check what those managers read
 * back. The location and diagram tests touch no store. The password test registers its own
 * encryptor before hashing.
 */
using System;
using System.IO;
using System.Linq;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Common.Converters;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using Xunit;

// The MvvmCross service registry and the data folder setting are process-wide, so the tests take
// turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrabeLix.Tests
{
    /// <summary>
    /// DrabeLix.Common: the local store, the location converter, the diagram reader and the
    /// offline password check.
    /// </summary>
    public class CommonTests : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. The Guid in
        /// the folder name keeps earlier tests' files out of the new folder.
        /// </summary>
        public CommonTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-common-" + Guid.NewGuid()));
            // The plugin manager is registered before the loader runs, because the loader works
            // through the registered manager.
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
        }

        /// <summary>
        /// Opens "vat.sdf" through the registered factory, runs one statement that returns no rows,
        /// and disposes the connection. The tests rely on the managers under test reading the
        /// tables this creates in the same data folder.
        /// </summary>
        private void Execute(string sql)
        {
            using (var connection = this.GetService<ISQLiteConnectionFactory>().Create("vat.sdf"))
            {
                connection.CreateCommand(sql).ExecuteNonQuery();
            }
        }

        [Fact]
        public void InventoryStartDateIsStoredInTheSettingsDictionary()
        {
            // The settings dictionary keys entries by integer. The assertion below expects the
            // inventory start date at key 1.
            Execute("create table Dictionary (ID int primary key, EntryValue ntext)");
            // This date has whole seconds only, because the "u" form it is stored in has no
            // fractional seconds. A date with milliseconds would read back unequal.
            var started = new DateTime(2024, 3, 4, 5, 6, 7);

            // Fresh manager instances write and read, so the value can only match through the
            // store.
            new InventoryTimeManager().SetStartDate(started);

            Assert.Equal(started, new InventoryTimeManager().GetStartDate());
            // The value is kept as text in the universal sortable form, here "2024-03-04
            // 05:06:07Z".
            Assert.Equal(started.ToString("u"), new SettingsManager().GetValue(1));
        }

        [Fact]
        public void TableColumnsReportTheirDefaultValues()
        {
            // The default is declared as an SQL literal.
            Execute("create table Samples (ID int, Name nvarchar(20) default 'none')");

            // Single throws if the column is missing or listed twice.
            var column = new DatabaseManager().GetTableColumns("Samples").Single(c => c.ColumnName == "Name");

            // The default comes back as the literal text, quotes included, not as the bare word.
            Assert.Equal("'none'", column.DefaultValue);
        }

        [Fact]
        public void ServerLocationKeepsItsFieldsOnTheWayInAndOut()
        {
            var compact = new CompactLocation
            {
                ID = 7, Name = "Hall", CompactTitle = "H", FullName = "Site / Hall", ParentID = 3, Level = 2, Upc = "U7", Epc = "E7",
                VatBeaconID = "B7", IsLeaf = true, TotalAssetsCount = 12, UnSyncedAssetsCount = 1, VatLatitude = 59.9m, VatLongitude = 10.7m,
                NotAllowedAssetFields = "Notes", ReadOnly = true, AddAssetAllowed = false, IsFavorite = true, DiagramLayout = "[]"
            };

            var location = compact.ToLocation();
            var back = LocationConverter.ToCompactLocation(location);

            // A location fresh from the server form starts unselected.
            Assert.Equal(LocationSelectionState.NotSelected, location.Visible);
            Assert.Equal(12, location.TotalAssetsCount);
            Assert.Equal(1, location.UnSyncedAssetsCount);
            Assert.Equal(10.7m, location.VatLongitude);
            // Each field that goes back into the compact form is compared element by element in
            // one assertion. The counts and coordinate are checked only on the converted Location,
            // above.
            Assert.Equal(
                new object[] { 7, "Hall", "H", "Site / Hall", 3, 2, "U7", "E7", "B7", true, "Notes", true, false, true, "[]" },
                new object[] { back.ID, back.Name, back.CompactTitle, back.FullName, back.ParentID, back.Level, back.Upc, back.Epc, back.VatBeaconID, back.IsLeaf, back.NotAllowedAssetFields, back.ReadOnly, back.AddAssetAllowed, back.IsFavorite, back.DiagramLayout });
        }

        [Fact]
        public void LocationDiagramGivesOneAreaPerResolvedGroupChild()
        {
            // A background group holds two children. Only the first carries data (ID 5, Type 1,
            // ShapeType 2) around its segments and caption. The second has segments but no data.
            const string json = @"[[""background"", {""children"": [[""label"",
                {""data"": {""ID"": 5, ""Type"": 1, ""ShapeType"": 2}, ""children"": [[{""segments"": [[1, 2], [3, 4]]}, ""caption""]]},
                {""children"": [[{""segments"": [[9, 9]]}]]}]]}]]";

            // Assert.Single fails if the child without data also produced an area.
            var area = Assert.Single(LocationDiagramSerializerHelper.Deserialize(json).LocationAreas);

            Assert.Equal(5, area.LocationId);
            // The assertion maps ShapeType 2 to Rectangle.
            Assert.Equal(DrabeLix.Common.Entities.DiagramView.ShapeType.Rectangle, area.ShapeType);
            Assert.Equal(new[] { new long[] { 1, 2 }, new long[] { 3, 4 } }, area.Segments);
            // Malformed JSON makes TryDeserialize return false rather than throw; the parsed
            // result is discarded.
            Assert.False(LocationDiagramSerializerHelper.TryDeserialize("{not json", out _));
        }

        [Fact]
        public void OfflinePasswordCheckAcceptsOnlyTheHashedPassword()
        {
            // The hash is expected to go through whatever IPasswordEncryptor the registry holds,
            // so one is registered first.
            MvxServiceRegistry.RegisterInstance<IPasswordEncryptor>(new PasswordEncryptor());

            // The result is a pair whose parts are passed back separately as the stored values.
            var stored = PasswordHelper.ComputePasswordHash("s3cret");

            Assert.True(PasswordHelper.IsPasswordCorrect("s3cret", stored.Item1, stored.Item2));
            // Changing only the case of one letter is rejected.
            Assert.False(PasswordHelper.IsPasswordCorrect("S3cret", stored.Item1, stored.Item2));
        }
    }
}
