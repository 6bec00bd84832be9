/*
 * Stores an ApplicationConfiguration as one XML string in the XmlConfiguration table. Save
 * serialises it with XmlSerializer and writes it over the first stored row through the private
 * Save. Load reads that row back and deserialises it. Load returns null when no row or only an
 * empty string is stored. Clear deletes every row.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using DrabeLix.Common.Configuration;
using DrabeLix.Common.Entities.Configuration;

namespace DrabeLix.Common.Managers
{
    public class XmlConfigurationManager : DrabeLixManagerBase
    {
        public ApplicationConfiguration Load()
        {
            ApplicationConfiguration configuration = null;
            var item = Get();
            if (item != null && !String.IsNullOrEmpty(item.Configuration))
            {
                using (var stringReader = new StringReader(item.Configuration))
                {
                    // Malformed or mismatched XML makes Deserialize throw, and the exception is
                    // not caught here.
                    configuration = (ApplicationConfiguration)new XmlSerializer(typeof(ApplicationConfiguration)).Deserialize(stringReader);
                }
            }
            return configuration;
        }

        public void Save(ApplicationConfiguration applicationConfiguration)
        {
            var sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                new XmlSerializer(typeof(ApplicationConfiguration)).Serialize(writer, applicationConfiguration);
            }

            Save(new XmlConfiguration { Configuration = sb.ToString() });
        }

        public void Clear()
        {
            lock (Locker)
            {
                using (var transaction = GetConnection())
                {
                    transaction.CreateCommand("delete from XmlConfiguration").ExecuteNonQuery();
                }
            }
        }

        private XmlConfiguration Get()
        {
            lock (Locker)
            {
                using (var transaction = GetConnection())
                {
                    return transaction.Table<XmlConfiguration>().FirstOrDefault();
                }
            }
        }

        private void Save(XmlConfiguration configuration)
        {
            if (configuration != null)
            {
                var current = Get();
                if (current != null)
                {
                    // Reuses the stored row's ID, so the write goes to that row instead of adding
                    // a new one.
                    configuration.ID = current.ID;
                }

                SaveItem(configuration);
            }
        }
    }
}
