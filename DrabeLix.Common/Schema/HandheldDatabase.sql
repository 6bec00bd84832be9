-- The handheld database (vat.sdf): the tables and columns the app's SQL uses, in their plainest form.
-- The dynamic asset and location fields of a customer are added to Assets, AssociatedAssets and
-- Locations as further columns when the database is built. Statements end with a line holding only ";",
-- as DatabaseManager.ExecuteScript reads them.
CREATE TABLE IF NOT EXISTS Assets (
ID int PRIMARY KEY,
GuidID nvarchar(68),
ParentAssetGuidID nvarchar(68),
LocationID int,
LocationFullName nvarchar(4000),
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44),
UserID int,
InventoryTime datetime,
PrevLocationID int,
PrevLocationFullName nvarchar(4000),
PrevUserID int,
PrevInventoryTime datetime,
ModificationTime datetime,
ModificationType int DEFAULT 0,
VatInventoryType tinyint,
VatSignature varbinary,
VatSignatureLastName nvarchar(256),
VatSignatureFirstName nvarchar(256),
VatGpsAccuracy int,
VatGpsLatitude money,
VatGpsLongitude money,
VatLocationGpsLatitude money,
VatLocationGpsLongitude money,
AssigneeID int,
Sys_LocationID int,
Sys_InventoryTime datetime,
Sys_ModificationType int DEFAULT 0,
Sys_SelectionStatus tinyint DEFAULT 0
)
;
CREATE TABLE IF NOT EXISTS AssociatedAssets (
ID int PRIMARY KEY,
GuidID nvarchar(68),
ParentAssetGuidID nvarchar(68),
LocationID int,
LocationFullName nvarchar(4000),
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44),
UserID int,
InventoryTime datetime,
PrevLocationID int,
PrevLocationFullName nvarchar(4000),
PrevUserID int,
PrevInventoryTime datetime,
ModificationTime datetime,
ModificationType int DEFAULT 0,
VatInventoryType tinyint
)
;
CREATE TABLE IF NOT EXISTS Locations (
ID int PRIMARY KEY,
Name nvarchar(256),
CompactTitle nvarchar(4000),
ParentID int,
Level int,
Upc nvarchar(256),
Epc nvarchar(32),
VatBeaconID nvarchar(44),
IsLeaf bit,
IsWarehouse bit,
Visible tinyint DEFAULT 0,
SyncState tinyint DEFAULT 0,
Sys_IsSelected tinyint DEFAULT 0,
UnAssociatedAssetsCount int,
TotalAssetsCount int,
ExpectedAssetsCount int,
ExpectedScannedAssetsCount int,
UnExpectedScannedAssetsCount int,
UnSyncedAssetsCount int,
SortOrder int,
VatLatitude money,
VatLongitude money,
NotAllowedAssetFields nvarchar(8000),
ReadOnlyAssetFields nvarchar(8000),
ReadOnly bit,
AddAssetAllowed bit,
ModifyAssetAllowed bit,
IsFavorite bit DEFAULT 0,
DiagramLayout nvarchar(4000)
)
;
CREATE TABLE IF NOT EXISTS AssetTags (
ID int PRIMARY KEY,
AssetID int,
AssetGuid nvarchar(68),
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44)
)
;
CREATE TABLE IF NOT EXISTS UpdatedAssetTags (
ID int PRIMARY KEY,
AssetID int,
AssetGuid nvarchar(68),
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44),
State tinyint
)
;
CREATE TABLE IF NOT EXISTS Tags_Found (
ID INTEGER PRIMARY KEY AUTOINCREMENT,
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44),
UserID int,
LocationID int,
ModificationTime datetime,
IsEPC bit,
IsBeaconID bit,
Sys_IsCommitted bit DEFAULT 0,
VatGpsAccuracy int,
VatGpsLatitude money,
VatGpsLongitude money,
Sensor1 int,
Sensor2 int
)
;
CREATE TABLE IF NOT EXISTS Users (
ID int PRIMARY KEY,
Login nvarchar(256),
Password nvarchar(256),
PasswordSalt nvarchar(256),
FullName nvarchar(256),
ExpirationDate datetime,
CanSync bit,
CanInventory bit,
CanAssociate bit,
CanInventoryExternalPlacements bit,
CanEditOperationalStatus bit,
CanCheckInCheckOut bit,
CanInventoryAllAssets bit,
CanInventoryUnreadAssets bit,
CanInventoryExpectedAssetsOnly bit
)
;
CREATE TABLE IF NOT EXISTS Employees (
ID int PRIMARY KEY,
FullName nvarchar(256)
)
;
CREATE TABLE IF NOT EXISTS UPC_EPC (
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44),
BatteryStartDate datetime,
BatteryLife int
)
;
CREATE TABLE IF NOT EXISTS AssetClass (
ID int PRIMARY KEY,
AssetClassName nvarchar(50) not null,
Description nvarchar(200)
)
;
CREATE TABLE IF NOT EXISTS AssetClassAttributes (
ID int PRIMARY KEY,
AssetClassID int,
Attribute nvarchar(256)
)
;
CREATE TABLE IF NOT EXISTS AssetListFields (
ID int,
ListName nvarchar(256),
Title nvarchar(256),
Description nvarchar(1000),
LinkedListID int,
LinkedAssetFields nvarchar(4000),
PRIMARY KEY (ListName, ID)
)
;
CREATE TABLE IF NOT EXISTS LocationListFields (
ID int,
ListName nvarchar(256),
Title nvarchar(256),
Description nvarchar(1000),
LinkedListID int,
PRIMARY KEY (ListName, ID)
)
;
CREATE TABLE IF NOT EXISTS LocationTags (
Upc nvarchar(256),
Epc nvarchar(256),
BeaconID nvarchar(44)
)
;
CREATE TABLE IF NOT EXISTS BeaconDevices (
ID int PRIMARY KEY,
UUID nvarchar(64),
BleAdvertisingProtocol int,
Sensor1ColumnName nvarchar(256),
Sensor2ColumnName nvarchar(256),
Sensor1CriticalValue int
)
;
CREATE TABLE IF NOT EXISTS Dictionary (
ID int PRIMARY KEY,
EntryValue nvarchar(4000)
)
;
