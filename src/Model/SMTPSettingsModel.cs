/*
 * Holds the host, port and login used to reach a mail server.
 */
namespace ZBTools.Model
{
    /// <summary>
    /// 邮件服务器设置
    /// </summary>
    public class SMTPSettingsModel
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
    }
}
