/*
 * List field that ties a definition to a named linked list and holds its selectable items. Its
 * default is an item index taken from DefaultValue. LinkedList takes part in equality and hashing
 * alongside the base settings.
 */
using System;
using System.Collections.Generic;
using DrabeLix.Common.Entities;

namespace DrabeLix.Common.CustomEntities
{
    public class ListFieldConfiguration:DynamicFieldConfiguration
    {
        public ListFieldConfiguration(string linkedList):base(CompactPropertyType.List)
        {
            LinkedList = linkedList;
        }

        public List<ListFieldItem> Items { get; set; }

        private string linkedList;

        public string LinkedList
        { 
            get
            {
                return linkedList;
            }
            set
            {
                linkedList = value;
            }
        }

        /// <summary>
        /// A LinkedList mismatch is rejected before the reference check. Items is not compared, so
        /// it does not feed GetHashCode either.
        /// </summary>
        public override bool Equals(object obj)
        {
            ListFieldConfiguration listFieldConfiguration = obj as ListFieldConfiguration;
            if(listFieldConfiguration != null)
            {
                if(!Object.Equals(this.linkedList, listFieldConfiguration.linkedList))
                {
                    return false;
                }
            }
            if (this == obj)
            {
                return true;
            }
            return (listFieldConfiguration != null) && base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Starts from zero, so the linked-list hash is simply added to the base hash.
            int result = 0;
            result = 29 * result + (linkedList != null? linkedList.GetHashCode():0);
            return result + base.GetHashCode();
        }

        /// <summary>
        /// Returns -1 when there are no items; otherwise parses DefaultValue as an index. For
        /// example, "2" gives 2, while "x" or null gives -1. The parsed number is returned without
        /// comparing it to Items.Count.
        /// </summary>
        protected override object OnGetDefaultValue()
        {
            int defaultValueIndex = -1;
            if(this.Items == null || this.Items.Count == 0)
            {
                return defaultValueIndex;
            }
            if (!int.TryParse(this.DefaultValue, out defaultValueIndex))
            {
                defaultValueIndex = -1;
            }
            return defaultValueIndex;
        }
    }
}
