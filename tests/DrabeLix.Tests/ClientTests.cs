/*
 * Each test builds its own setup: it points DRABELIX_DATA at a new temp path, fills the static
 * service registry (plugin manager, SQLite plugin, device id, password encryptor, capabilities,
 * configuration), and seeds a Users table in vat.sdf. The offline tests set AppServiceInfo's user,
 * call LoginOnServer and read the result from the authentication-result handler. The online test
 * starts the AssetServer program in process on a local port, sends credentials through
 * AppServiceInfo.Restore and waits for its callback. The registry and AppServiceInfo.Instance are
 * static, so every test overwrites what the one before it registered.
 */
using System;
using System.IO;
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.Plugins;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
using Cirrious.MvvmCross.Plugins;
using Cirrious.MvvmCross.Plugins.Sqlite;
using DrabeLix.Client;
using DrabeLix.Client.Authentication;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Configuration;
using DrabeLix.Common.Managers;
using DrabeLix.Common.Utils;
using DrabeLix.Plugins.DeviceUID;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// DrabeLix.Client: the offline sign-in against the users kept on the device, which runs
    /// when the asset server cannot be reached.
    /// </summary>
    public class ClientTests : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// A fixed IDeviceUID, registered below so that code resolving a device id from the
        /// registry gets a known value.
        /// </summary>
        private class Device : IDeviceUID
        {
            public string GetDeviceUID() { return "client-tests"; }
            public string GetDeviceInfo() { return "test device"; }
        }

        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so this constructor runs
        /// again every time. The Guid in the folder name gives every test a database file that no
        /// other run has touched.
        /// </summary>
        public ClientTests()
        {
            Environment.SetEnvironmentVariable("DRABELIX_DATA", Path.Combine(Path.GetTempPath(), "drabelix-client-" + Guid.NewGuid()));
            MvxServiceRegistry.RegisterInstance<IMvxPluginManager>(new MvxPluginManager());
            // Runs after IMvxPluginManager is registered on the line above and before GetService
            // fetches ISQLiteConnectionFactory further down.
            Cirrious.MvvmCross.Plugins.Sqlite.PluginLoader.Instance.EnsureLoaded();
            MvxServiceRegistry.RegisterInstance<IDeviceUID>(new Device());
            MvxServiceRegistry.RegisterInstance<IPasswordEncryptor>(new PasswordEncryptor());
            new CapabilitiesManager().Initialize<Capability>();
            ConfigurationManager.Instance = new ConfigurationManager();

            // Item1 and Item2 of the returned pair are bound to @hash and @salt below. Both users
            // get the hash of "right", so the two users differ only by login and expiration date.
            var hash = PasswordHelper.ComputePasswordHash("right");
            using (var connection = this.GetService<ISQLiteConnectionFactory>().Create("vat.sdf"))
            {
                // User 1 ('anna') has no ExpirationDate, which leaves it null. User 2 ('old') gets
                // a date long past, which is the case ExpiredLoginOfflineIsReportedAsExpired
                // relies on.
                connection.CreateCommand("create table Users (ID int, Login nvarchar(100), Password nvarchar(100), PasswordSalt nvarchar(100), FullName nvarchar(100), ExpirationDate datetime)").ExecuteNonQuery();
                connection.CreateCommand("insert into Users (ID, Login, Password, PasswordSalt) values (1, 'anna', @hash, @salt)", hash.Item1, hash.Item2).ExecuteNonQuery();
                connection.CreateCommand("insert into Users (ID, Login, Password, PasswordSalt, ExpirationDate) values (2, 'old', @hash, @salt, @expired)", hash.Item1, hash.Item2, new DateTime(2001, 1, 1)).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// LoginOnServer gets no argument. The assertion right after it needs the result handler to
        /// have run before the call returns. If the handler never fires, result stays null and the
        /// test fails here.
        /// </summary>
        private static AuthenticationResult SignInOffline(string login, string password)
        {
            AuthenticationResult result = null;
            var info = AppServiceInfo.Instance;
            info.User = new User { Customer = "demo", Login = login, Password = password };
            info.SetOnAuthenticationResultEventHandler((sender, e) => result = e.Result);

            info.LoginOnServer(null);

            Assert.NotNull(result);
            return result;
        }

        [Fact]
        public void WrongPasswordOfflineIsReportedAsInvalidLoginOrPassword()
        {
            // Anna exists but the password is wrong. The result must show invalid credentials, no
            // expiry, and no permission for inventory or association.
            var result = SignInOffline("anna", "wrong");

            Assert.False(result.IsSuccessful);
            Assert.False(result.AreCredentialsValid);
            Assert.False(result.IsLoginExpired);
            Assert.False(AppServiceInfo.Instance.AreInventoryAndAssociationAllowed);
        }

        [Fact]
        public void ExpiredLoginOfflineIsReportedAsExpired()
        {
            // The right password on an expired user gives valid credentials that still fail with
            // IsLoginExpired set.
            var result = SignInOffline("old", "right");

            Assert.False(result.IsSuccessful);
            Assert.True(result.AreCredentialsValid);
            Assert.True(result.IsLoginExpired);
        }

        [Fact]
        public void SignInReachesTheAssetServerAndComesBackWithItsAnswer()
        {
            // Online sign-in needs a REST client factory and settings that the shared constructor
            // does not register. ServerName is set to the same port that the server is told to use
            // through --port on the next lines.
            MvxServiceRegistry.RegisterInstance<DrabeLix.Plugins.RestSharp.IRestFulClientFactory>(new DrabeLix.Plugins.RestSharp.Droid.RestFulClientFactory());
            new DrabeLixSettingManager().Initialize<DrabeLixSetting>();
            ConfigurationManager.Instance.ApplicationConfiguration.ServerName = "http://127.0.0.1:5189";
            var server = AssetServer.Program.Build(new[] { "--port", "5189" });
            // The start is blocked on synchronously. The finally below stops the server even when
            // an assertion fails, so the port is freed for later runs.
            server.StartAsync().GetAwaiter().GetResult();
            try
            {
                // A wrong password has to come back unsuccessful before "admin" succeeds. Only the
                // successful sign-in must leave a non-empty EncryptedToken on the
                // AssetCenterClient.
                Assert.False(SignInOnline("wrong").IsSuccessful);

                var result = SignInOnline("admin");
                Assert.True(result.IsSuccessful);
                Assert.False(string.IsNullOrEmpty(AppServiceInfo.Instance.AssetCenterClient.EncryptedToken));
            }
            finally
            {
                server.StopAsync().GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Restore is given the server address, customer "demo", login "admin" and the password.
        /// Its callback may come on another thread, so the event signals completion. Wait gives up
        /// after 20 seconds and returns false, which fails the test.
        /// </summary>
        private static AuthenticationResult SignInOnline(string password)
        {
            AuthenticationResult result = null;
            using (var done = new System.Threading.ManualResetEventSlim())
            {
                AppServiceInfo.Instance.Restore("http://127.0.0.1:5189", "demo", "admin", password, null, null, null, (sender, e) => { result = e.Result; done.Set(); });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
            }

            Assert.NotNull(result);
            return result;
        }
    }
}
