// Stand-in for the Xamarin.Essentials package's mail composer (its served build only throws off a
// device): the composed message is kept for the stand-in device's screen and for tests.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static EmailMessage LastMessage { get; private set; }


        public static Task ComposeAsync(EmailMessage message)
        {
            LastMessage = message;
            return Task.CompletedTask;
        }
    }
}
