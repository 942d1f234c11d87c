namespace Common
{
    /// <summary>
    /// The signed-in user's session: who, which office and state, and the FTP account for
    /// attachments. The shell fills it at start (from its App.config, standing in for sign-in).
    /// </summary>
    public static class SecurityInfoClient
    {
        public static int UserId { get; set; }
        public static string UserName { get; set; }
        public static int OfficeId { get; set; }
        public static int StateId { get; set; }
        public static string StateEnglish { get; set; }
        public static string StateHindi { get; set; }
        public static string DateFormat { get; set; } = "dd/MM/yyyy";
        public static string StrFTPServer { get; set; }
        public static string StrFTPUserName { get; set; }
        public static string StrFTPUserPassword { get; set; }
    }
}
