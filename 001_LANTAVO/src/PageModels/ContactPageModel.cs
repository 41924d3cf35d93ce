/*
 * Provides the commands behind a contact screen. One command pushes the menu page model, one opens
 * a pre-filled mail composer to a fixed address, and two open fixed web pages. Each getter builds
 * a new Command on every read, so the commands keep no state between uses.
 */
using System.Collections.Generic;
using LANTAVO.Helpers;
using LANTAVO.PageModels.Base;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LANTAVO.PageModels
{
    public class ContactPageModel : BasePageModel
    {
        public Command MenuCommand
        {
            get
            {
                return new Command(async () =>
                    await CoreMethods.PushPageModel<MenuPageModel>(null, false, false));
            }
        }

        /// <summary>
        /// Builds the message on each run: a one-item recipient list, a fixed subject and a fixed
        /// body with emoji, then hands it to the platform composer. A FeatureNotSupportedException
        /// is swallowed, so that case still reaches the iOS restore step.
        /// </summary>
        public Command MailCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // EmailMessage.To takes a list, so the single address is wrapped in one.
                    List<string> dalravikMail = new List<string>();
                    dalravikMail.Add("contact@fitness-app.example");
                    var message = new EmailMessage
                    {
                        Subject = "Prise de contact - Appli",
                        To = dalravikMail,
                        Body = "Bienvenue😁, et merci d’ avoir télécharger l’application lantavo💥\n\n\nComment puis je t aider⁉\uFE0F\nDis moi tout 👇🏻\n\n\n✅Que recherche tu avec moi ?\n\n\n✅Quel est ton objectif🤩? "
                    };
                    // On iOS the status bar colour is switched before the mail composer opens and
                    // restored once ComposeAsync returns or fails; keep the two calls paired so the
                    // bar is not left changed.
                    if (Device.RuntimePlatform == "iOS")
                    {
                        DependencyService.Get<IStatusBar>().ChangeStatusBarColor();
                    }
                    try
                    {
                        await Email.ComposeAsync(message);
                    }
                    catch (FeatureNotSupportedException)
                    {
                        // No mail composer or account on this device: nothing is sent.
                    }
                    if (Device.RuntimePlatform == "iOS")
                    {
                        DependencyService.Get<IStatusBar>().OriginChangeStatusBarColor();
                    }

                });
            }
        }

        /// <summary>
        /// Both link commands use BrowserLaunchMode.SystemPreferred, which lets Xamarin.Essentials
        /// show the page in an in-app browser view where the platform offers one.
        /// </summary>
        public Command UrlCommand
        {
            get
            {
                return new Command(async () =>
                    await Browser.OpenAsync("http://fitness-app.example/", BrowserLaunchMode.SystemPreferred));
            }
        }

        public Command FacebookCommand
        {
            get
            {
                return new Command(async () =>
                    await Browser.OpenAsync("https://fr-fr.facebook.com/fitnessapppage/", BrowserLaunchMode.SystemPreferred));
            }
        }
    }
}
