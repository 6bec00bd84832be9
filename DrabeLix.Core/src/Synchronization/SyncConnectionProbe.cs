/*
 * Polls the asset center connection and raises an event each time reachability changes. Instances
 * are cached per device UID and created on first access through Instance. The periodic action,
 * given OnExecute, queues a connection test on a pool thread. The test's callback compares the
 * result with Available and, on a change, stores it and raises ConnectionAppeared or
 * ConnectionDisappeared. Active and Period pass straight through to that periodic action.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrabeLix.Core.Synchronization.Threading;
using DrabeLix.Client;
using DrabeLix.Plugins.DeviceUID;
using DrabeLix.Common.Entities;

using Cirrious.MvvmCross.Plugins.ThreadUtils;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.IoC;
namespace DrabeLix.Core.Synchronization
{
    public class SyncConnectionProbe : IMvxServiceConsumer<IAppServiceInfoProvider>
    {
        /// <summary>
        /// One probe per device UID; guarded by instancesCacheLockObj.
        /// </summary>
        private static readonly Dictionary<string, SyncConnectionProbe> instancesCache = new Dictionary<string, SyncConnectionProbe>();

        private static readonly object instancesCacheLockObj = new object();

        private readonly AppServiceInfo appServiceInfo;

        private readonly object availableLockObject = new object();

        private readonly object connectionAppearedLockObj = new object();

        private readonly object connectionDisappearedLockObj = new object();

        /// <summary>
        /// Starts false, so the first successful test raises ConnectionAppeared, while a failing
        /// first test raises nothing.
        /// </summary>
        private bool available;

        private PeriodicAction periodicAction;

        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private SyncConnectionProbe()
        {
            periodicAction = new PeriodicAction(OnExecute);
            appServiceInfo = AppServiceInfo.Instance;
        }

        private event EventHandler connectionAppeared;

        private event EventHandler connectionDisappeared;

        public static SyncConnectionProbe Instance
        {
            get
            {
                lock (instancesCacheLockObj)
                {
                    // The device UID is resolved from the IoC container on every access, so the
                    // returned probe follows whatever IDeviceUID reports at that moment. Lookup
                    // and insertion share one lock, so two threads cannot create two probes for
                    // the same UID.
                    string deviceUID = MvxSimpleIoCContainer.Current.Resolve<IDeviceUID>().GetDeviceUID();
                    if (!instancesCache.ContainsKey(deviceUID))
                    {
                        instancesCache.Add(deviceUID, new SyncConnectionProbe());
                    }
                    return instancesCache[deviceUID];
                }
            }
        }

        public bool Active
        {
            get
            {
                return periodicAction.Active;
            }
            set
            {
                periodicAction.Active = value;
            }
        }

        public TimeSpan Period
        {
            get
            {
                return periodicAction.Period;
            }
            set
            {
                periodicAction.Period = value;
            }
        }

        /// <summary>
        /// Read under availableLockObject, the same lock OnExecute uses when writing.
        /// </summary>
        public bool Available
        {
            get
            {
                lock (availableLockObject)
                {
                    return available;
                }
            }
        }

        /// <summary>
        /// Custom accessors serialize subscription changes on a lock per event, the same lock used
        /// when the handler is read for raising.
        /// </summary>
        public event EventHandler ConnectionAppeared
        {
            add
            {
                lock (connectionAppearedLockObj)
                {
                    connectionAppeared += value;
                }
            }
            remove
            {
                lock (connectionAppearedLockObj)
                {
                    connectionAppeared -= value;
                }
            }
        }

        public event EventHandler ConnectionDisappeared
        {
            add
            {
                lock (connectionDisappearedLockObj)
                {
                    connectionDisappeared += value;
                }
            }
            remove
            {
                lock (connectionDisappearedLockObj)
                {
                    connectionDisappeared -= value;
                }
            }
        }

        protected void OnExecute()
        {
			// The test runs in a pool work item instead of directly in the periodic callback, and
			// its result arrives in a further callback.
			Utils.ThreadPool.QueueUserWorkItem(delegate (object w)
			{
				AppServiceInfo.Instance.AssetCenterClient.TestConnection(delegate (TestConnectionResult result)
				{
					// A null result counts as a failed test.
					bool flag = result != null && result.Successful;
					// Only a change of state raises an event; repeated identical results do
					// nothing.
					if (Available != flag)
					{
						lock (availableLockObject)
						{
							available = flag;
						}
						if (flag)
						{
							InvokeConnectionAppeared();
						}
						else
						{
							InvokeConnectionDisappeared();
						}
					}
				});
			});
		}

        private void InvokeConnectionAppeared()
        {
            EventHandler eventHandler;
            // Copies the handler under the lock and invokes the copy outside it. Handlers
            // therefore run without the lock held, and a concurrent unsubscribe cannot null the
            // field between the check and the call.
            lock (connectionAppearedLockObj)
            {
                eventHandler = connectionAppeared;
            }
            if (eventHandler != null)
            {
                eventHandler(this, System.EventArgs.Empty);
            }
        }

        private void InvokeConnectionDisappeared()
        {
            EventHandler eventHandler;
            lock (connectionDisappearedLockObj)
            {
                eventHandler = connectionDisappeared;
            }
            if (eventHandler != null)
            {
                eventHandler(this, System.EventArgs.Empty);
            }
        }
    }
}
