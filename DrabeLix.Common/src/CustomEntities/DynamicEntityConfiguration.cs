/*
 * Holds the ordered list of field definitions for a dynamically configured entity. Callers can
 * look a field up by column name together with its position. It also yields the fields that are
 * neither read-only nor flagged visible on mobile devices. Equality and hashing are handed
 * entirely to the field list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cirrious.CrossCore;
using DrabeLix.Common.Utils;

namespace DrabeLix.Common.CustomEntities
{
    public class DynamicEntityConfiguration
    {
        private EList<DynamicFieldConfiguration> fields = new EList<DynamicFieldConfiguration>();

        public EList<DynamicFieldConfiguration> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        /// <summary>
        /// Matches Column against fieldName ignoring case by upper-casing both sides. It stops at
        /// the first match and reports that position through fieldIndex. With no match, fieldIndex
        /// stays -1 and null is returned. A null fieldName, or a field with a null Column, throws.
        /// </summary>
        public DynamicFieldConfiguration FindField(string fieldName, out int fieldIndex)
        {
            fieldIndex = -1;
            for (int i = 0; i < fields.Count; i++)
            {
                if (fields[i].Column.ToUpper() == fieldName.ToUpper())
                {
                    fieldIndex = i;
                    break;
                }
            }
            if (fieldIndex >= 0)
            {
                return fields[fieldIndex];
            }
            return null;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            DynamicEntityConfiguration dynamicEntityConfiguration = obj as DynamicEntityConfiguration;
            if(dynamicEntityConfiguration == null)
            {
                return false;
            }
            return Object.Equals(fields, dynamicEntityConfiguration.fields);
        }

        public override int GetHashCode()
        {
            return fields == null ? 0 : fields.GetHashCode();
        }

        public IEnumerable<DynamicFieldConfiguration> GetEditableFields()
        {
            foreach (DynamicFieldConfiguration field in this.Fields)
            {
                if (!field.IsReadOnly && !field.VisibleOnMobileDevice)
                {
                    yield return field;
                }
            }
        }
    }
}
