/*
 * Describes a user: customer, login, password fields, full name, expiration date and a set of
 * permission flags. Two constructors fill everything at once, and the shorter one leaves Customer
 * empty and CanCheckInCheckOut false. The CreateAlmighty factories build a user with ID 0, no
 * expiration and every flag they pass set to true. The customer overload also takes an optional
 * hash and salt pair. IsAdmin and IsExpired are derived from CanSync and ExpirationDate.
 */
using System;

namespace DrabeLix.Common.Entities
{
    public class User
    {
        public const string LoginPropertyName = "Login";

        /// <summary>
        /// The string members default to empty rather than null, except HashedPassword, which has
        /// no initializer.
        /// </summary>
        public string Customer { get; set; } = string.Empty;
        public string Login { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string PasswordSalt { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;

        public User()
        {
        }

        /// <summary>
        /// Leaves Customer empty and CanCheckInCheckOut false, because neither one is a parameter.
        /// </summary>
        public User(int id, string login, string password, string fullName, DateTime? expirationDate, bool canSync,
            bool canInventory, bool canAssociate, bool canInventoryExternalPlacements, bool canEditOperationalStatus, bool inventoryAllAssets, bool inventoryUnreadAssets, bool inventoryExpectedAssetsOnly)
        {
            ID = id;
            Login = login;
            Password = password;
            FullName = fullName;
            ExpirationDate = expirationDate;
            CanSync = canSync;
            CanInventory = canInventory;
            CanAssociate = canAssociate;
            CanInventoryExternalPlacements = canInventoryExternalPlacements;
            CanEditOperationalStatus = canEditOperationalStatus;
            CanInventoryAllAssets = inventoryAllAssets;
            CanInventoryUnreadAssets = inventoryUnreadAssets;
            CanInventoryExpectedAssetsOnly = inventoryExpectedAssetsOnly;
        }

        public User(string customer, int id, string login, string password, string fullName, DateTime? expirationDate, bool canSync,
            bool canInventory, bool canAssociate, bool canInventoryExternalPlacements, bool canEditOperationalStatus, bool canCheckInCheckOut, bool inventoryAllAssets, bool inventoryUnreadAssets, bool inventoryExpectedAssetsOnly)
        {
            Customer = customer;
            ID = id;
            Login = login;
            Password = password;
            FullName = fullName;
            ExpirationDate = expirationDate;
            CanSync = canSync;
            CanInventory = canInventory;
            CanAssociate = canAssociate;
            CanInventoryExternalPlacements = canInventoryExternalPlacements;
            CanEditOperationalStatus = canEditOperationalStatus;
            CanCheckInCheckOut = canCheckInCheckOut;
            CanInventoryAllAssets = inventoryAllAssets;
            CanInventoryUnreadAssets = inventoryUnreadAssets;
            CanInventoryExpectedAssetsOnly = inventoryExpectedAssetsOnly;
        }
        
        public int ID { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public bool CanSync { get; set; }
        
        public bool CanInventory { get; set; }
        
        public bool CanAssociate { get; set; }
        
        public bool CanInventoryExternalPlacements { get; set; }
        
        public bool CanEditOperationalStatus { get; set; }

        public bool CanCheckInCheckOut { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can inventory all assets.
        /// </summary>
        public bool? CanInventoryAllAssets { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can inventory unread assets.
        /// </summary>
        public bool? CanInventoryUnreadAssets { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a user can inventory expected assets only.
        /// </summary>
        public bool? CanInventoryExpectedAssetsOnly { get; set; }

        /// <summary>
        /// IsAdmin reads CanSync, so granting or removing the sync permission also changes admin
        /// status.
        /// </summary>
        public bool IsAdmin => CanSync;
        
        public string HashedPassword { get; set; }

        /// <summary>
        /// A user is expired only when the date is strictly before today's date. A user whose
        /// expiration is today is still valid, and a null date never expires. Example: an
        /// expiration of yesterday at 23:59 returns true.
        /// </summary>
        public bool IsExpired => ExpirationDate.HasValue ? ExpirationDate.Value < DateTime.Today : false;

        /// <summary>
        /// Goes through the shorter constructor, so CanCheckInCheckOut stays false and Customer
        /// stays empty, while the other eight flags are true.
        /// </summary>
        public static User CreateAlmighty(string login, string password)
        {
            return new User(0, login, password, string.Empty, null, true, true, true, true, true, true, true, true);
        }


        /// <summary>
        /// Sets all nine flags, including CanCheckInCheckOut, to true. When hashedPassword is
        /// given, Item1 becomes HashedPassword and Item2 becomes PasswordSalt. Otherwise
        /// HashedPassword stays null and PasswordSalt stays empty.
        /// </summary>
        public static User CreateAlmighty(string customer, string login, string password, Tuple<string,string> hashedPassword = null)
        {
            var user = new User(customer, 0, login, password, string.Empty, null, true, true, true, true, true, true, true, true, true);

            if (hashedPassword != null)
            {
                user.HashedPassword = hashedPassword.Item1;
                user.PasswordSalt = hashedPassword.Item2;
            }

            return user;
        }

    }
}
