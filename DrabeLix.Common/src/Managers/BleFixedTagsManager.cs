/*
 * Keeps a set of tag strings in the AnkmawayTag table, stored lowercase and looked up ignoring
 * case, so StoreTag adds a tag only when no matching entry exists yet. Lookups hold Locker and use
 * a connection of their own.
 */
using System.Linq;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.Managers
{
    public class BleFixedTagsManager : DrabeLixManagerBase
    {
        public void StoreTag(string tagId)
        {
            // A null tag is ignored. "AB12" is stored as "ab12", and a later "ab12" or "Ab12"
            // finds it and is not stored again.
            if (tagId != null && Get(tagId) == null)
            {
                SaveItem(new AnkmawayTag { Tag = tagId.ToLower() });
            }
        }

        public bool NotExists(string tagId)
        {
            return Get(tagId) == null;
        }

        /// <summary>
        /// Returns the first stored tag equal to tagId under ordinal case-insensitive comparison,
        /// or null when there is none.
        /// </summary>
        public AnkmawayTag Get(string tagId)
        {
            AnkmawayTag result;
            lock (Locker)
            {
                using (var c = GetConnection())
                {
                    result = c.Table<AnkmawayTag>().FirstOrDefault(s => string.Equals(s.Tag, tagId, System.StringComparison.OrdinalIgnoreCase));
                }
            }
            return result;
        }
    }
}
