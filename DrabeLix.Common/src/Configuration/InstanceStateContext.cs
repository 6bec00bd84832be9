/*
 * Process-wide cache of which instance-state keys exist, placed in front of InstanceStateManager.
 * Writes go to the manager and then refresh the cached key list and HaveInstanceStates, after
 * which InstanceStateUpdated is raised. Contains answers from the cache, while Get reads the
 * manager directly.
 */
using System.Collections.Generic;
using DrabeLix.Common.Entities;
using System;
using DrabeLix.Common.Managers;
using System.Linq;

namespace DrabeLix.Common.Configuration
{
    public class InstanceStateContext
    {
        private bool haveInstanceStates;
        private List<string> instanceKeys;
        private readonly InstanceStateManager manager;
        /// <summary>
        /// Guards the replacement and reading of instanceKeys and haveInstanceStates.
        /// </summary>
        readonly object lockObject = new object();
        public bool LoginTimeout { get; set; }

        public event EventHandler InstanceStateUpdated;

        public static readonly InstanceStateContext Instance = new InstanceStateContext();

        private InstanceStateContext()
        {
            manager = new InstanceStateManager();
            haveInstanceStates = manager.HaveInstanceState;
            instanceKeys = haveInstanceStates ? manager.GetAllKey() : new List<string>();
        }

        public void UpdateInstanceState()
        {
            lock (lockObject)
            {
                haveInstanceStates = manager.HaveInstanceState;
                // When no state remains, the key list is replaced with an empty one.
                if (haveInstanceStates)
                {
                    instanceKeys = manager.GetAllKey();
                }
                else
                {
                    instanceKeys = new List<string>();
                }
            }
            // The event is raised after the lock is released, so handlers run outside it.
            if (InstanceStateUpdated != null)
                InstanceStateUpdated(this, EventArgs.Empty);
        }

        public bool Contains(string key)
        {
            lock (lockObject)
            {
                return instanceKeys.Contains(key);
            }
        }

        /// <summary>
        /// Empties the cached keys directly without re-querying the manager or raising
        /// InstanceStateUpdated, so HaveInstanceStates keeps its old value until the next
        /// UpdateInstanceState.
        /// </summary>
        public void Clear()
        {
            manager.Clear();
            lock (lockObject)
            {
                instanceKeys.Clear();
            }
        }

        public void Remove(string key)
        {
            manager.Remove(key);
            UpdateInstanceState();
        }

        public void AddOrUpdate(InstanceStateData data)
        {
            manager.AddOrUpdate(data);
            UpdateInstanceState();
        }

        public InstanceStateData Get(string key)
        {
            return manager.Get(key);
        }

        public bool HaveInstanceStates
        {
            get { return haveInstanceStates; }
        }

    }
}
