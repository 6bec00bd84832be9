/*
 * Abstract base for starting and stopping a background job, with a static Instance that only
 * subclasses can assign.
 */
using CytaNo.Components.Beacon;
using Cirrious.MvvmCross.Platform;

namespace DrabeLix.Core.Utils
{
    public abstract class BackgroundJobImitator : IBackgroundJobImitator
    {
        public static BackgroundJobImitator Instance { get; protected set; }
        public abstract void StartBackgroundJob();
        public abstract void StopBackgroundJob();
    }
}
