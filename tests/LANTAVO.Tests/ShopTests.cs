/*
 * Checks through the device commands that the side menu's shop entry opens a web view at the
 * shop's address, and that turning the network off raises the alert asking the member to be
 * online.
 */
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class ShopAndNetworkTests
    {
        [Fact]
        public void J14_TheShopOpensAtItsAddress()
        {
            Run.Start();
            var screen = Run.Do("tap blackMenuIcon.png", "tap > BOUTIQUE");
            Assert.Contains("[web https://boutique.fitness-app.example/]", screen);
        }

        [Fact]
        public void J15_LosingTheNetworkIsAnnounced()
        {
            Run.Start();
            var screen = Run.Do("network off");
            Assert.Contains("[alert Attention: Oupss pas de connexion internet...Vous devez être online pour utiliser l'app] [OK]", screen);
        }
    }
}
