using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using DrabeLix.Droid;
using DrabeLix.Droid.Views;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace DrabeLix.Tests
{
    /// <summary>
    /// The app (009) started as Android starts it, in the Android stand-in, against the asset
    /// server stand-in: splash, Setup, App, first screen, then the user's taps.
    /// </summary>
    public class DroidAppTests : IDisposable
    {
        private readonly WebApplication server;
        private readonly BlockingCollection<Activity> resumed = new BlockingCollection<Activity>();

        public DroidAppTests()
        {
            server = AssetServer.Program.Build(new[] { "--port", "5191" });
            server.StartAsync().GetAwaiter().GetResult();
            System.Environment.SetEnvironmentVariable("DRABELIX_APPHUB_URL", "http://127.0.0.1:5191");
            var data = Path.Combine(Path.GetTempPath(), "drabelix-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            System.Environment.SetEnvironmentVariable("DRABELIX_DATA", data);

            ResourceTable.AppAssembly = typeof(Setup).Assembly;
            ResourceTable.Directory = Path.Combine(AppContext.BaseDirectory, "Resources");
            ActivityThread.ActivityResumed += resumed.Add;
        }

        public void Dispose()
        {
            ActivityThread.ActivityResumed -= resumed.Add;
            server.StopAsync().GetAwaiter().GetResult();
        }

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

        [Fact]
        public void FirstRunShowsTermsThenSignInReachesMainScreen()
        {
            OnMain(() =>
            {
                var application = new Application();
                Application.Context = application;
                application.OnCreate();
                application.StartActivity(new Intent(Intent.ActionMain) { Component = typeof(SplashScreenActivity) }.AddCategory(Intent.CategoryLauncher));
            });

            var terms = WaitFor<TermsAndConditions>();
            Tap(terms, Resource.Id.btnAccept);
            TapDialogButton("Agree");

            var signIn = WaitFor<Authentication>();
            Type(signIn, Resource.Id.txtCustomer, "DEMO");
            Type(signIn, Resource.Id.txtLogin, "admin");

            // A wrong password is refused with a message and the sign-in screen stays open.
            Type(signIn, Resource.Id.txtPassword, "wrong");
            Tap(signIn, Resource.Id.btnSubmit);
            TapDialogButton("OK");
            Assert.Same(signIn, ActivityThread.TopActivity);

            Type(signIn, Resource.Id.txtPassword, "admin");
            Tap(signIn, Resource.Id.btnSubmit);

            var main = WaitFor<MainView>();
            Assert.Equal("DEMO", main.ViewModel.HeaderCustomerName);
        }
    }
}
