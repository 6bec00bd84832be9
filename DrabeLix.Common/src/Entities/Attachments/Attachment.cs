/*
 * Pairs an attachment id with its image, which is held as a string.
 */
namespace DrabeLix.Common.Entities.Attachments
{
    public class Attachment
    {
        public int Id { get; set; }

        public string Image { get; set; }
    }
}
