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

        public static bool IsLoggedIn => !string.IsNullOrEmpty(Username);

        public static void Login(int userId, string username, string fullName, string role)
        {
            UserId = userId;
            Username = username;
            FullName = fullName;
            Role = role;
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
        /// The Users.PasswordHash of a password: SHA-256 in lowercase hex
        /// </summary>
        public static string HashPassword(string password)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
