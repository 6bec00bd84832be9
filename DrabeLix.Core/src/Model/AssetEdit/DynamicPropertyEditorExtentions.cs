/*
 * Works out an editor's display position: -1 for a null editor, a system editor or one with no
 * field configuration, otherwise the configuration's Position.
 */
using DrabeLix.Common.CustomEntities;

namespace DrabeLix.Core.Model.AssetEdit
{
	public static class DynamicPropertyEditorExtentions
	{
		public static int GetPosition(this IDynamicPropertyEditor editor)
		{
			int positon = -1;

			if (editor != null)
			{
				if (editor.IsSystem)
					return positon;

				DynamicFieldConfiguration config = editor.FieldConfiguration;

				if (config != null)
					positon = config.Position;
			}

			return positon;
		}
	}
}
