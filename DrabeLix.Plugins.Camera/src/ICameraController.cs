/*
 * Contract for opening a camera or gallery from an untyped view object, exposing file path, file
 * name and settable callback hooks.
 */
using System;

namespace DrabeLix.Plugins.Camera
{
	public interface ICameraController
	{
		void OpenCamera(object view);

		void OpenGalery(object view);

		string FilePath { get; }

		string FileName { get; }

		Action<string, bool, bool> CameraResultHandler { get; set; }

		Action CameraOpening { get; set; }
		
		Action CameraClosed { get; set; }
	}
}
