/*
 * Declares the tag reader contract: connection state and events, a capability query, and commands;
 * read and find take parameter objects, and TagsRead delivers ITag lists.
 */
using System;

namespace CytaNo.Components.TagReader {

	public interface IReader {
		bool IsConnected { get; }
		bool IsCommandExecuting { get; }

		event EventHandler Connected;
		event EventHandler Disconnected;
		event EventHandler ActionBegan;
		event EventHandler ActionEnded;
		event EventHandler<TagsReadEventArgs> TagsRead;

		ReaderCapabilities GetCapabilities();

		void Connect(object parameter);
		void Disconnect();
		void BeginRead(ReadParameters parameters);
		void BeginFind(FindParameters parameters);
		void EndCommand();
		void SwitchSinglePressCommand();
		void AbortCommand();
		int GetBatteryLevelCommand();
		/// <summary>
		/// Aliased SwitchMode names share values, so BarcodeThenOff and BarcodeOnlyOneSecond arrive
		/// here as BarcodeReadingOnly.
		/// </summary>
		void SetSwitchMode(SwitchMode mode);
		bool AutoReconnectModeSupported();
		bool AutoReconnectModeEnabled();
		bool EnableAutoReconnectMode(bool enable);
	}
}
