/*
 * Forwards each received broadcast to an async callback; a null callback makes it ignore
 * broadcasts.
 */
namespace DrabeLix.Droid.Utils
{
    using System;
    using System.Threading.Tasks;

    using Android.Content;

    public class CustomBroadcastReceiver : BroadcastReceiver
    {
        private readonly Func<Context, Intent, Task> callback;

        public CustomBroadcastReceiver(Func<Context, Intent, Task> callback)
        {
            this.callback = callback;
        }

        /// <summary>
        /// Because this is async void, it returns to Android as soon as the callback first yields,
        /// before the task completes.
        /// </summary>
        public override async void OnReceive(Context context, Intent intent)
        {
            if (this.callback != null)
            {
                await this.callback.Invoke(context, intent);
            }
        }
    }
}
