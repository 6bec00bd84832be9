/*
 * Event data carrying an app code and a device type.
 */
using System;

namespace DrabeLix.Core.Interfaces.DeviceInfo
{
	public class DeviceInfoEventArgs : EventArgs
	{
		public string AppCode { get; set; }

		public string DeviceType { get; set; }
	}
}
