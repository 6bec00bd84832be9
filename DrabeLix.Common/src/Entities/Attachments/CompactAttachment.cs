/*
 * Lightweight attachment entry that holds only an id and a name.
 */
namespace DrabeLix.Common.Entities.Attachments
{
    public class CompactAttachment
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
