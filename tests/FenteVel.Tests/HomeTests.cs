/*
 * Starts App as the host does and drives the Home page by element name through the stub controls:
 * FindName locates elements, OnClick stands for a user's click, and reflection reaches Home's
 * private card lists so a test can swap the random deal for chosen cards. Deal must follow a New
 * Game click, because the page sets up its own deal, counters and enabled buttons first and only
 * then are the hands overwritten. Card bytes go in as values, with 1 used as an ace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using Xunit;

namespace FenteVel.Tests
{
    /// <summary>Starts App as the host does and clicks through the stand-in.</summary>
    public class HomeTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test begins with a
        /// freshly started page and zeroed counters.
        /// </summary>
        private readonly Home home;

        public HomeTests()
        {
            App app = new App();
            app.RaiseStartup();
            home = (Home)app.RootVisual;
        }

        /// <summary>
        /// A missing name gives null, which then fails at the first member access; an element of
        /// another type fails the cast.
        /// </summary>
        private T Find<T>(string name) => (T)home.FindName(name);

        private string Text(string name) => Find<TextBlock>(name).Text;

        private bool Enabled(string name) => Find<ButtonBase>(name).IsEnabled;

        /// <summary>
        /// The stub's OnClick does nothing while the button is disabled, so clicking a disabled
        /// button changes nothing.
        /// </summary>
        private void Click(string name) => Find<ButtonBase>(name).OnClick();

        /// <summary>The file an image shows, or null when blank.</summary>
        private string Picture(string name)
        {
            Uri uri = ((BitmapImage)Find<Image>(name).Source).UriSource;
            // Strips the resource prefix, so "/FenteVel;component/back.png" becomes "back.png".
            return uri == null ? null : uri.OriginalString.Replace("/FenteVel;component/", "");
        }

        private List<byte> Cards(string list)
        {
            // A misspelled field name makes GetField return null, and the test then fails with a
            // NullReferenceException.
            return (List<byte>)typeof(Home).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(home);
        }

        /// <summary>Starts a game, then replaces the deal with the given cards.</summary>
        private void Deal(byte[] dealer, byte[] player, params byte[] deck)
        {
            Click("cmdNewGame");
            Cards("DEALERDECK").Clear();
            Cards("DEALERDECK").AddRange(dealer);
            Cards("PLAYERDECK").Clear();
            Cards("PLAYERDECK").AddRange(player);
            // The cards go to the front of DECK, so the next draws take them in the order given:
            // the hit test draws 2 and then 4, and these show as clubs2.png and clubs4.png.
            Cards("DECK").InsertRange(0, deck);
        }

        [Fact]
        public void StartShowsInvitationWithHitAndStandDisabled()
        {
            Assert.Equal("Click New Game to start playing.", Text("txtDealer"));
            Assert.False(Enabled("cmdHit"));
            Assert.False(Enabled("cmdStand"));
            Assert.Equal("image46.png", Picture("imgDealer"));
            // Hit is still disabled here, so this click is ignored and the hit count stays at 0.
            Click("cmdHit");
            Assert.Equal("Number of hits:  0", Text("txtHits"));
        }

        [Fact]
        public void NewGameDealsWithDealerCardFaceDown()
        {
            Click("cmdNewGame");
            Assert.Equal("back.png", Picture("imgDealerCard1"));
            // The deal is random, so the test only checks that each face-up card names an existing
            // resource.
            foreach (string slot in new[] { "imgDealerCard2", "imgPlayerCard1", "imgPlayerCard2" })
                Assert.NotNull(Application.GetResourceStream(new Uri("/FenteVel;component/" + Picture(slot), UriKind.Relative)));
            Assert.Null(Picture("imgPlayerCard3"));
            Assert.True(Enabled("cmdHit"));
            Assert.True(Enabled("cmdStand"));
            Assert.Equal("New games played:  1", Text("txtNewGames"));
            Assert.Equal("Number of times the dealer winked at you:  1", Text("txtWinks"));
        }

        [Fact]
        public void HitFillsTheNextSlotAndTheFifthCardEndsHitting()
        {
            // The player has 2 + 2 = 4, and the draws of 2, 3 and 4 make 6, 9 and 13. The fifth
            // card ends hitting without reaching 21.
            Deal(new byte[] { 10, 10 }, new byte[] { 2, 2 }, 2, 3, 4);
            Click("cmdHit");
            Assert.Equal("clubs2.png", Picture("imgPlayerCard3"));
            Assert.Equal("Number of hits:  1", Text("txtHits"));
            Click("cmdHit");
            Assert.True(Enabled("cmdHit"));
            Click("cmdHit");
            Assert.Equal("clubs4.png", Picture("imgPlayerCard5"));
            Assert.False(Enabled("cmdHit"));
        }

        [Fact]
        public void StandShowsHiddenCardAndAResult()
        {
            Click("cmdNewGame");
            Click("cmdStand");
            Assert.NotEqual("back.png", Picture("imgDealerCard1"));
            Assert.StartsWith("You ", Text("txtDealer"));
            Assert.False(Enabled("cmdHit"));
            Assert.False(Enabled("cmdStand"));
        }

        [Fact]
        public void DealerTwentyOneOnTheFifthCardIsOneLossShownAtOnce()
        {
            // The dealer has 2 + 3 = 5, and the draws of 4, 5 and 7 make 9, 14 and 21 on the fifth
            // card. One loss is counted and no win.
            Deal(new byte[] { 2, 3 }, new byte[] { 10, 9 }, 4, 5, 7);
            Click("cmdStand");
            Assert.Equal("You lost!  I got 21!", Text("txtDealer"));
            Assert.Equal("Games lost:  1", Text("txtLost"));
            Assert.Equal("Games won:  0", Text("txtWon"));
        }

        [Theory]
        [InlineData(new byte[] { 1, 5 }, new byte[] { 10, 8 }, 9, "You won!  I busted!")]
        [InlineData(new byte[] { 10, 8 }, new byte[] { 1, 5, 9 }, 2, "You lost!  I got a greater number then you!")]
        public void StandComparesAnAceAsOneWhenElevenBusts(byte[] dealer, byte[] player, byte drawn, string result)
        {
            // In the first row the dealer's ace, 5 and the drawn 9 would make 25 with the ace as
            // 11, so they count 15 and the 10 behind them busts. In the second row the player's 1,
            // 5 and 9 make 15, not 25, and lose to the dealer's 18.
            Deal(dealer, player, drawn, 10);
            Click("cmdStand");
            Assert.Equal(result, Text("txtDealer"));
        }

        [Fact]
        public void ThreeDecksBuildADeckOf156Cards()
        {
            Click("buttonThreeDecks");
            Click("cmdNewGame");
            Assert.Equal(3, home.numDecks);
            // Three decks give 156 cards, and the new game has dealt two to each hand: 156 − 4 =
            // 152.
            Assert.Equal(152, Cards("DECK").Count);
            Assert.False(Find<RadioButton>("buttonOneDeck").IsChecked);
        }

        [Fact]
        public void DealerTwoShowsItsPicture()
        {
            Click("radioButton2");
            Assert.Equal("image51.png", Picture("imgDealer"));
            // Both radio buttons share a group, so checking one unchecks the other.
            Assert.False(Find<RadioButton>("radioButton1").IsChecked);
        }

        [Fact]
        public void SilentDealerMakesNoRemarkOnHit()
        {
            Click("checkBox1");
            Deal(new byte[] { 10, 10 }, new byte[] { 2, 2 }, 2);
            Click("cmdHit");
            // The player's 2 + 2 + 2 = 6 is neither 21 nor a bust, so the only possible change
            // would be a remark. The greeting and the wink count stay as they were.
            Assert.Equal("Hey babe!  Think you can beat the house?  ^_^", Text("txtDealer"));
            Assert.Equal("Number of times the dealer winked at you:  1", Text("txtWinks"));
        }

        [Theory]
        [InlineData(new byte[] { 1, 5 }, 5, "You won!  You got 21!")]
        [InlineData(new byte[] { 1, 9 }, 5, null)]
        [InlineData(new byte[] { 10, 10 }, 2, "You suck!  You busted!")]
        public void HitJudgesTwentyOneAndBustWithAcesBothWays(byte[] player, byte drawn, string result)
        {
            // The first row has ace, 5 and 5, which is 21 with the ace as 11. The second has ace,
            // 9 and 5, which busts as 25 but counts 15, so play goes on. The third has 10, 10 and
            // 2, which is 22 and a bust.
            Deal(new byte[] { 10, 10 }, player, drawn);
            Click("cmdHit");
            if (result == null)
                Assert.True(Enabled("cmdHit"));
            else
                Assert.Equal(result, Text("txtDealer"));
        }
    }
}
