/*
 * Describes one location level by title and level number, with value equality on both.
 */
using System;

namespace DrabeLix.Common.CustomEntities.Location
{
    public class LocationLevelConfiguration:IEquatable<LocationLevelConfiguration>
    {
        private string title;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private int level;

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public bool Equals(LocationLevelConfiguration locationLevelConfiguration)
        {
            if(locationLevelConfiguration == null)
            {
                return false;
            }
            // Title is compared with Object.Equals, so two null titles match; the level numbers
            // must be identical.
            return Object.Equals(this.title, locationLevelConfiguration.title) &&
                this.level == locationLevelConfiguration.level;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            return Equals(obj as LocationLevelConfiguration);
        }

        public override int GetHashCode()
        {
            // Adds 29 times the level to the title hash instead of multiplying a running result;
            // for example, a null title at level 2 hashes to 58.
            int result = title != null ? title.GetHashCode()  : 0;
            result = result + 29 * level;
            return result;
        }
    }
}
