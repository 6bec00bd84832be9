/*
 * Activity hook through which Camera receives results of intents it starts.
 */
using System;
using Android.App;
using Android.Content;

namespace DrabeLix.Plugins.Camera.Droid
{
    public interface ICameraView
    {
        Action<int, Result, Intent> OnActivityResultHandler { get; set; }
    }
}
