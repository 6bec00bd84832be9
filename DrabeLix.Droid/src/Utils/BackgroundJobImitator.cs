/*
 * Starts and stops an Android service, found by an assembly-qualified type name, through an
 * application context supplied once. Construction registers the object as the shared Instance.
 * Initialize must run before the start and stop calls do anything, and a static lock orders all
 * three.
 */
namespace DrabeLix.Droid.Utils
{
    using System;

    using Android.Content;
    using Android.OS;

    using DrabeLix.Core.Utils;

    public sealed class BackgroundJobImitator : DrabeLix.Core.Utils.BackgroundJobImitator
    {
        private const string BackgroundJobImitatorService = "DrabeLix.Droid.BackgroundJobImitatorService, DrabeLix";

        private static readonly object Locker = new object();

        private volatile bool initialized;

        private Context context;

        public BackgroundJobImitator()
        {
            // Each new object replaces the base class's shared Instance, so the last one
            // constructed is the one used.
            Instance = this;
        }

        public void Initialize(Context context)
        {
            try
            {
                lock (Locker)
                {
                    // Later calls are ignored, even with a different context, so the first context
                    // stays.
                    if (this.initialized)
                    {
                        return;
                    }

                    this.initialized = true;
                    this.context = context;
                }
            }
            catch (Exception e)
            {
                this.initialized = false;
                Console.WriteLine(e);
            }
        }

        public override void StartBackgroundJob()
        {
            try
            {
                lock (Locker)
                {
                    // Before Initialize this returns silently and no service starts.
                    if (!this.initialized)
                    {
                        return;
                    }

                    this.StartService();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public override void StopBackgroundJob()
        {
            try
            {
                lock (Locker)
                {
                    if (!this.initialized)
                    {
                        return;
                    }

                    this.StopService();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void StartService()
        {
            // Type.GetType resolves the string against the DrabeLix assembly to get the service
            // class.
            var serviceIntent = new Intent(this.context, Type.GetType(BackgroundJobImitatorService));

            // From Android 8.0 (API 26) a background app must use StartForegroundService, and the
            // started service must then call StartForeground promptly.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                this.context.StartForegroundService(serviceIntent);
            }
            else
            {
                this.context.StartService(serviceIntent);
            }
        }

        private void StopService()
        {
            var serviceIntent = new Intent(this.context, Type.GetType(BackgroundJobImitatorService));

            this.context.StopService(serviceIntent);
        }
    }
}
