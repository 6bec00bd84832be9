/*
 * Wraps a version held as a byte list, and offers a test for the default zero version and a
 * hexadecimal string form.
 */
using System.Collections.Generic;
using System.Text;

namespace DrabeLix.Common.Entities.Synchronization
{
    /// <summary>
    /// Represents a version of replicable objects.
    /// </summary>
    public class EntityVersion
    {

        /// <summary>
        /// The default version is a single zero byte, which is the only value IsZero accepts; [0,
        /// 0] or an empty list is not zero.
        /// </summary>
        public EntityVersion()
        {
            var defaultVersionID = new List<byte>();
            defaultVersionID.Add(0);
            VersionID = defaultVersionID;
        }

        public EntityVersion(List<byte> versionId)
        {
            VersionID = versionId;
        }

        /// <summary>
        /// Gets or sets a version bytes for certain entity.
        /// </summary>
        public List<byte> VersionID { get; set; }

        public bool IsZero
        {
            get { return VersionID.Count == 1 && VersionID[0] == 0; }
        }

        public string VersionString
        {
            // Each byte becomes two upper-case hex digits, so [0x0A, 0xFF] gives "0AFF" and an
            // empty list gives an empty string.
            get
            {
                var stringBuilder = new StringBuilder();
                foreach (var b in VersionID)
                {
                    stringBuilder.Append(string.Format("{0:X2}", b));
                }
                return stringBuilder.ToString();
            }
        }
    }
}
