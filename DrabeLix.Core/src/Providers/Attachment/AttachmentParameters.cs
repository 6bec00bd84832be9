/*
 * Carries one image attachment request: source path, target asset identifiers, a new-asset flag, a
 * completion callback, a name and whether to delete the source afterwards.
 */
using System;

namespace DrabeLix.Core.Providers.Attachment
{
	public class AttachmentParameters
	{
		public string FilePath { get; set; }

		public Guid AssetGuidId { get; set; }

		public int AssetId { get; set; }

		public string AssetName { get; set; }

		public bool IsNew { get; set; }

		public Action CompletedHandler { get; set; }

		public string AttachmentName { get; set; }

		public bool RemoveOriginalFile { get; set; }
	}
}
