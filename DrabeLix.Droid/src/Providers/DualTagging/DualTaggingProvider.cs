/*
 * Android-side companion to the core dual-tagging provider: it keeps the fragments that display
 * the Upc, Epc and BeaconID columns and refreshes them from the core provider's values.
 * AssetEditProvider hands it each configured column as fragments are built, then forwards its own
 * refresh to UpcEpcModifiedHandler. So CreateAssetPropertiesView must run before a refresh has
 * anything to update. Both steps do nothing unless the core provider reports dual-tagging support.
 */
using System;
using Android.App;
using DrabeLix.Core.Providers.DualTagging;
using DrabeLix.Droid.Controls;

namespace DrabeLix.Droid.Providers.DualTagging
{
    public class DualTaggingProvider : IDisposable
    {
        private Core.Providers.DualTagging.DualTaggingProvider coreProvider;
        private Fragment upcElement = null;
        private Fragment epcElement = null;
        private Fragment beaconIDElement = null;

        public DualTaggingProvider(Core.Providers.DualTagging.DualTaggingProvider coreProvider)
        {
            this.coreProvider = coreProvider;
        }

        public void UpcEpcModifiedHandler()
        {
            // Fragments that were never captured, or are not StringReadonlyField, are skipped by
            // the as/?. chain.
            if (coreProvider?.DualTaggingSupport ?? false)
            {
                (upcElement as StringReadonlyField)?.SetValue(coreProvider.Upc);
                (epcElement as StringReadonlyField)?.SetValue(coreProvider.Epc);
                (beaconIDElement as StringReadonlyField)?.SetValue(coreProvider.BeaconIDFormated);
            }
        }

        #region Create controls

        public void CreateAssetPropertiesView(string columnName, Fragment fragment)
        {
            if (coreProvider?.DualTaggingSupport ?? false)
            {
                // Column names come from constants on the core provider and are matched ignoring
                // case; a later matching column replaces the stored fragment.
                if (columnName.Equals(Core.Providers.DualTagging.DualTaggingProvider.UpcColumnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    upcElement = fragment;
                }
                else if (columnName.Equals(Core.Providers.DualTagging.DualTaggingProvider.EpcColumnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    epcElement = fragment;
                }
                else if (columnName.Equals(Core.Providers.DualTagging.DualTaggingProvider.BeaconIDColumnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    beaconIDElement = fragment;
                }
            }
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// Only drops references; the core provider itself is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                upcElement = null;
                epcElement = null;
                beaconIDElement = null;
                coreProvider = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
