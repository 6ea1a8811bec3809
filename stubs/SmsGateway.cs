// Stand-in for the SMS gateway, an outside service: Send sends nothing, it appends the message
// to App_Data/sms.txt as one line "number<TAB>text".
using System.IO;
using System.Web;

namespace SmsGateway
{
    public class Sms
    {
        public static void Send(string mobileNo, string message)
        {
            File.AppendAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "sms.txt"), mobileNo + "\t" + message + "\n");
        }
    }
}
