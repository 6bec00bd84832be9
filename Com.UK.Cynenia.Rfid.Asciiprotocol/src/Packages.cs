// The binding's files import these packages of the Java library: the device connection and the
// response parser. The binding exposes none of their types, so each namespace holds only this note.
namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Device {
	internal static class PackageNote {}
}

namespace Com.UK.Cynenia.Rfid.Asciiprotocol.Parser {
	internal static class PackageNote {}
}
