using System;

namespace Point_of_sale
{
    /// <summary>
    /// مدیریت اطلاعات کاربر لاگین شده
    /// </summary>
    public static class UserSession
    {
        public static int UserId { get; private set; } = 0;
        public static string Username { get; private set; } = string.Empty;
        public static string FullName { get; private set; } = string.Empty;
        public static string Role { get; private set; } = string.Empty;
        public static DateTime LoginTime { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Only Username decides this, so a login with an empty username still reads as logged out.
        /// </summary>
        public static bool IsLoggedIn => !string.IsNullOrEmpty(Username);

        // PBKDF2 rounds of a salted Users.PasswordHash: HashPassword and VerifyPassword must agree
        private const int PasswordHashRounds = 100000;

        public static void Login(int userId, string username, string fullName, string role)
        {
            UserId = userId;
            Username = username;
            FullName = fullName;
            Role = role;
            // Local time, while MinValue marks no session.
            LoginTime = DateTime.Now;
        }

        public static void Logout()
        {
            UserId = 0;
            Username = string.Empty;
            FullName = string.Empty;
            Role = string.Empty;
            LoginTime = DateTime.MinValue;
        }

        public static string GetDisplayName()
        {
            return string.IsNullOrEmpty(FullName) ? Username : FullName;
        }

        /// <summary>
        /// The Users.PasswordHash of a password: PBKDF2 (HMAC-SHA256, 100,000 rounds) with a random salt, as "salt:hash" in Base64
        /// </summary>
        public static string HashPassword(string password)
        {
            using (var pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(password, 16, PasswordHashRounds, System.Security.Cryptography.HashAlgorithmName.SHA256))
            {
                // A 16-byte salt gives 24 Base64 characters and a 32-byte key gives 44, so the
                // stored value is 69 characters.
                return Convert.ToBase64String(pbkdf2.Salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>
        /// Whether the password gives the stored Users.PasswordHash; a hash without a salt is the earlier SHA-256 in lowercase hex
        /// </summary>
        public static bool VerifyPassword(string password, string storedHash)
        {
            // Base64 never contains ':', so a salted hash always splits into exactly two parts.
            // Anything else takes the unsalted path.
            string[] parts = storedHash.Split(':');
            if (parts.Length != 2)
            {
                using (var sha = System.Security.Cryptography.SHA256.Create())
                {
                    byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
                    // The stored value must be lowercase hex. An uppercase hex hash of the right
                    // password returns false.
                    return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant() == storedHash;
                }
            }
            // The salt is decoded from the stored text. A first part that is not valid Base64
            // throws instead of returning false.
            using (var pbkdf2 = new System.Security.Cryptography.Rfc2898DeriveBytes(password, Convert.FromBase64String(parts[0]), PasswordHashRounds, System.Security.Cryptography.HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32)) == parts[1];
            }
        }
    }
}
