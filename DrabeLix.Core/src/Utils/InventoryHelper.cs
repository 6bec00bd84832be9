/*
 * Keeps an inventory session's progress in storage so an unfinished inventory can be resumed. A
 * single PreloadedViewModelData record holds the started flag, start time, selected and root
 * location, and filter, while ReadedTagsManager stores the tags read. SavePreloadLocations creates
 * the record, StartInventory sets the flag once, and SaveReadedTag adds tags.
 * GetReadedTagsForReinventory hands the tags back only for the same location, and CommitInventory
 * or ResetChanges clears the flag. CreateTables must run before the other members touch either
 * store.
 */
using System;
using System.Collections.Generic;
using Cirrious.MvvmCross.Platform.Diagnostics;
using DrabeLix.Common.Entities;
using DrabeLix.Common.Entities.Enums;
using DrabeLix.Common.Entities.Locations;
using DrabeLix.Common.Managers;
using DrabeLix.Core.Devices;
using static DrabeLix.Core.Devices.BeaconReaderFactory;
using CytaNo.Components.TagReader;

namespace DrabeLix.Core.Utils
{
    public sealed class InventoryHelper
    {
        /// <summary>
        /// The only instance, created by the static constructor; the private constructor keeps
        /// others from being made.
        /// </summary>
        public static readonly InventoryHelper Instance;

        static InventoryHelper()
        {
            Instance = new InventoryHelper();
        }

        private readonly PreloadedViewModelManager preloadedViewModelManager = new PreloadedViewModelManager();
        private readonly ReadedTagsManager readedTagsManager = new ReadedTagsManager();

        private InventoryHelper() { }

        /// <summary>
        /// Creates the backing tables of both stores; the other members assume these tables exist.
        /// </summary>
        public void CreateTables()
        {
            preloadedViewModelManager.CreateTable();
            readedTagsManager.CreateTable();
        }

        /// <summary>
        /// Reads the store on every access; true only when a record exists and its started flag is
        /// set.
        /// </summary>
        public bool InventoryNotCommited
        {
            get
            {
                PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
                return preloadedViewModelData != null && preloadedViewModelData.InventoryWasStarted;
            }
        }

        /// <summary>
        /// Saved tags are returned only when an inventory is in progress for the same location ID
        /// as the one requested; any other case yields an empty list.
        /// </summary>
        public IEnumerable<ReadedTagsManager.ReadedTag> GetReadedTagsForReinventory(DrabeLix.Common.Entities.Locations.Location selectedLocation)
        {
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
            if (preloadedViewModelData != null && preloadedViewModelData.InventoryWasStarted && selectedLocation != null &&
                selectedLocation.ID == preloadedViewModelData.SelectedLocationId)
            {
                return readedTagsManager.GetAllTags();
            }

            return new List<ReadedTagsManager.ReadedTag>();
        }

        /// <summary>
        /// Deletes tags only when a record exists and no inventory is in progress; with no record
        /// at all, or during an active inventory, tags are kept.
        /// </summary>
        public void ClearReadedTags()
        {
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
            if (preloadedViewModelData != null && !preloadedViewModelData.InventoryWasStarted)
            {
                readedTagsManager.ClearAllTags();
            }
        }

        /// <summary>
        /// Only the first call sets the flag and start time; later calls during the same inventory
        /// keep the original time. Without a saved record, for example before SavePreloadLocations,
        /// nothing is stored.
        /// </summary>
        public void StartInventory(DateTime inventoryStartDate)
        {
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
            if (preloadedViewModelData != null)
            {
                if (!preloadedViewModelData.InventoryWasStarted)
                {
                    preloadedViewModelData.InventoryWasStarted = true;
                    preloadedViewModelData.InventoryStartDate = inventoryStartDate;
                    preloadedViewModelManager.Save(preloadedViewModelData);
                }
            }

        }

        /// <summary>
        /// The flag is cleared before ClearReadedTags runs, so that method's check passes and the
        /// tags are deleted; calling it first would keep them.
        /// </summary>
        public void CommitInventory()
        {
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
            if (preloadedViewModelData != null)
            {
                if (preloadedViewModelData.InventoryWasStarted)
                {
                    preloadedViewModelData.InventoryWasStarted = false;
                    preloadedViewModelManager.Save(preloadedViewModelData);
                }
            }

            ClearReadedTags();
        }

        /// <summary>
        /// Uses its own local PreloadedViewModelManager instead of the field. It ignores a null
        /// location or an ID of 0 or less, and keeps any existing started flag and start time,
        /// because only the filter and location ids are overwritten. Exceptions are traced and
        /// swallowed, so the caller gets no failure.
        /// </summary>
        public void SavePreloadLocations(bool savePreloadedData, Location selectedLocation, int parentlocationID, string filterText)
        {
            if (savePreloadedData)
            {
                try
                {
                    if (selectedLocation != null && selectedLocation.ID > 0)
                    {
                        var preloadedViewModelManager = new PreloadedViewModelManager();

                        var preloadedViewModelData = preloadedViewModelManager.Get() ?? new PreloadedViewModelData();

                        preloadedViewModelData.Filter = filterText;
                        preloadedViewModelData.RootLocationId = parentlocationID;
                        preloadedViewModelData.SelectedLocationId = selectedLocation.ID;

                        preloadedViewModelManager.Save(preloadedViewModelData);
                    }
                }
                catch (Exception ex)
                {
                    Cirrious.MvvmCross.Platform.Diagnostics.MvxTrace.Trace(ex.Message);
                }
            }
        }

        public void SaveReadedTag(ITag tag, TagType tagType, DateTime readDate, Location closestLocation)
        {
            // Sensor readings are kept only for BeaconTag; other tag types store null
            // attenuations, and a missing closest location stores a null location ID.
            var attenuation1 = (tag as BeaconTag)?.Sensor1;
            var attenuation2 = (tag as BeaconTag)?.Sensor2;

            readedTagsManager.AddOrUpdate(tag.ID, tagType, readDate, attenuation1, attenuation2, closestLocation?.ID);
        }

        /// <summary>
        /// Unlike CommitInventory, clears all tags unconditionally before touching the flag, even
        /// when no record exists.
        /// </summary>
        public void ResetChanges()
        {
            readedTagsManager.ClearAllTags();
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();

            if (preloadedViewModelData != null)
            {
                if (preloadedViewModelData.InventoryWasStarted)
                {
                    preloadedViewModelData.InventoryWasStarted = false;
                    preloadedViewModelManager.Save(preloadedViewModelData);
                }
            }
        }

        /// <summary>
        /// Example: if an inventory was started on location 5, asking for 5 returns the saved start
        /// time, while asking for 7, or asking when none is in progress, returns defaultDate.
        /// </summary>
        public DateTime GetCorrectInventoryStartDate(DateTime defaultDate, int selectedLocationID)
        {
            PreloadedViewModelData preloadedViewModelData = preloadedViewModelManager.Get();
            if (preloadedViewModelData != null && preloadedViewModelData.InventoryWasStarted)
            {
                if (selectedLocationID == preloadedViewModelData.SelectedLocationId)
                {
                    return preloadedViewModelData.InventoryStartDate;
                }
            }

            return defaultDate;
        }
    }
}
