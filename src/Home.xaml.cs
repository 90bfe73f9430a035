/*
 * Runs a simplified blackjack game on a WPF page, with dealer remarks and running statistics. The
 * new-game handler builds and shuffles a deck of card ranks 1 to 13, deals two cards each to
 * dealer and player, and shows them with the dealer's first card face down. The hit handler moves
 * one card from the shared deck into the player's hand and ends the round on 21 or a bust. The
 * stand handler reveals the dealer's hidden card and draws for the dealer until a result is
 * reached. DECK, PLAYERDECK and DEALERDECK are shared by all three handlers, so hit and stand rely
 * on a new game having dealt first, and the four total methods read the hands as they stand.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace FenteVel
{
    public partial class Home : Page
    {

        
        /// <summary>
        /// Number of 52-card sets put into the deck, set from the deck radio buttons on each new
        /// game; it keeps its last value when none of them is checked.
        /// </summary>
        public Byte numDecks = 0;
        /// <summary>
        /// Win, loss and wink counts accumulate across games, are not reset by a new game, and are
        /// redrawn into the text blocks after each action.
        /// </summary>
        public int numWins = 0;
        public int numLosses = 0;
        public int numWinks = 0;

        /// <summary>
        /// Game and hit counts also accumulate across games.
        /// </summary>
        public int numGames = 0;
        public int numHits = 0;

        /// <summary>
        /// Cards in the player's hand: a deal sets it to 2 and each hit adds one. At 5 the hit
        /// button is disabled, and the count also picks which image slot the newest card goes into.
        /// </summary>
        public Byte numPlayerCardsPlayed = 2;

        /// <summary>
        /// Cards are stored as ranks only, 1 for ace through 13 for king, with no suit. DECK is the
        /// draw pile and the other two are the hands; all three are replaced on every new game.
        /// </summary>
        private List<Byte> DECK = new List<Byte>();
        private List<Byte> PLAYERDECK = new List<Byte>();
        private List<Byte> DEALERDECK = new List<Byte>();

        public Home()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Builds a random order by repeatedly taking a uniformly chosen element out of inputList
        /// and appending it. The input list is emptied as a side effect, so callers must use the
        /// returned list; an empty input returns an empty list.
        /// </summary>
        private List<E> ShuffleList<E>(List<E> inputList)
        {
            List<E> randomList = new List<E>();

            Random r = new Random();
            int randomIndex = 0;
            while (inputList.Count > 0)
            {
                randomIndex = r.Next(0, inputList.Count);
                randomList.Add(inputList[randomIndex]);
                inputList.RemoveAt(randomIndex);
            }

            return randomList;
        }

        /// <summary>
        /// Starts a round: resets the hands, clears all ten card images, rebuilds the deck for the
        /// chosen deck count, deals, and enables hit and stand.
        /// </summary>
        private void cmdNewGame_Click(object sender, RoutedEventArgs e)
        {
            txtDealer.Text = "Hey babe!  Think you can beat the house?  ^_^";
            // Each new game adds one wink for the greeting above.
            numWinks++;
            DECK = new List<Byte>();
            PLAYERDECK = new List<Byte>();
            DEALERDECK = new List<Byte>();

            // Reset so the hit handler's slot choice and five-card limit count from the two dealt
            // cards.
            numPlayerCardsPlayed = 2;

            // An empty BitmapImage clears every card slot left over from the last round before the
            // new cards are shown.
            BitmapImage bi = new BitmapImage();
            imgDealerCard1.Source = bi;
            imgDealerCard2.Source = bi;
            imgDealerCard3.Source = bi;
            imgDealerCard4.Source = bi;
            imgDealerCard5.Source = bi;

            imgPlayerCard1.Source = bi;
            imgPlayerCard2.Source = bi;
            imgPlayerCard3.Source = bi;
            imgPlayerCard4.Source = bi;
            imgPlayerCard5.Source = bi;


            // The dealer's first card is shown face down; the stand handler later replaces it with
            // the real card.
            BitmapImage bi2 = new BitmapImage(new Uri("/FenteVel;component/back.png", UriKind.Relative));
            imgDealerCard1.Source = bi2;




            // The checks run in order, so a later match overrides an earlier one. With none
            // checked, numDecks keeps its earlier value, which is 0 before any game, and then the
            // loop below adds no cards.
            if (buttonOneDeck.IsChecked == true)
                numDecks = 1;
            if (buttonTwoDecks.IsChecked == true)
                numDecks = 2;
            if (buttonThreeDecks.IsChecked == true)
                numDecks = 3;
            if (buttonFourDecks.IsChecked == true)
                numDecks = 4;


            // Each pass adds one suit of 13 ranks, and i grows by 13 up to 52 times the deck
            // count, giving 4 passes per deck. With two decks, i runs 0, 13, ..., 91, giving 8
            // passes and 104 cards.
            for (int i = 0; i < 52 * numDecks; i += 13)
            {
                DECK.Add(1);
                DECK.Add(2);
                DECK.Add(3);
                DECK.Add(4);
                DECK.Add(5);
                DECK.Add(6);
                DECK.Add(7);
                DECK.Add(8);
                DECK.Add(9);
                DECK.Add(10);
                DECK.Add(11);
                DECK.Add(12);
                DECK.Add(13);

            }

            // ShuffleList empties the old list, so DECK must be reassigned to its result.
            DECK = ShuffleList(DECK);




            // The dealer gets the top two cards. RemoveAt(0) is called twice because the second
            // card slides to index 0 after the first removal.
            DEALERDECK.Add(DECK[0]);
            DEALERDECK.Add(DECK[1]);

            DECK.RemoveAt(0);
            DECK.RemoveAt(0);

            // The player then gets the next two cards, removed the same way.
            PLAYERDECK.Add(DECK[0]);
            PLAYERDECK.Add(DECK[1]);

            DECK.RemoveAt(0);
            DECK.RemoveAt(0);




            //IMG IMPORTING

            String imgHelp;
            BitmapImage bi3;


            //IMG 2 DEALER


                imgHelp = "";

                // Ranks map to image names: 1 to the ace image, 11 to 13 all to the same face
                // image, and 2 to 10 to their number. For example, rank 7 loads
                // component/clubs7.png.
                if (DEALERDECK[1].ToString() == "1")
                    imgHelp = "component/clubsa.png";
                else if (DEALERDECK[1].ToString() == "11")
                    imgHelp = "component/clubsj.png";
                else if (DEALERDECK[1].ToString() == "12")
                    imgHelp = "component/clubsj.png";
                else if (DEALERDECK[1].ToString() == "13")
                    imgHelp = "component/clubsj.png";
                else
                    imgHelp = "component/clubs" + DEALERDECK[1].ToString() + ".png";



                // The relative URI with the FenteVel assembly prefix loads the image from that
                // assembly's resources.
                bi3 = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));
                imgDealerCard2.Source = bi3;




            //IMG 1 PLAYER

                imgHelp = "";

                // The same rank-to-image mapping is applied to the player's first card.
                if (PLAYERDECK[0].ToString() == "1")
                    imgHelp = "component/clubsa.png";
                else if (PLAYERDECK[0].ToString() == "11")
                    imgHelp = "component/clubsj.png";
                else if (PLAYERDECK[0].ToString() == "12")
                    imgHelp = "component/clubsj.png";
                else if (PLAYERDECK[0].ToString() == "13")
                    imgHelp = "component/clubsj.png";
                else
                    imgHelp = "component/clubs" + PLAYERDECK[0].ToString() + ".png";

                bi3 = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));
                imgPlayerCard1.Source = bi3;





            //IMG 2 PLAYER

                imgHelp = "";

                if (PLAYERDECK[1].ToString() == "1")
                    imgHelp = "component/clubsa.png";
                else if (PLAYERDECK[1].ToString() == "11")
                    imgHelp = "component/clubsj.png";
                else if (PLAYERDECK[1].ToString() == "12")
                    imgHelp = "component/clubsj.png";
                else if (PLAYERDECK[1].ToString() == "13")
                    imgHelp = "component/clubsj.png";
                else
                    imgHelp = "component/clubs" + PLAYERDECK[1].ToString() + ".png";

                bi3 = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));
                imgPlayerCard2.Source = bi3;



            //IMG END




            cmdStand.IsEnabled = true;
            // Hit and stand are enabled only after dealing, because both handlers read the hands
            // and deck filled above.
            cmdHit.IsEnabled = true;

            // Apart from winks, only the game count changes here; all five counters are then
            // redrawn.
            numGames += 1;
            txtNewGames.Text = "New games played:  " + numGames;
            txtWinks.Text = "Number of times the dealer winked at you:  " + numWinks;
            txtLost.Text = "Games lost:  " + numLosses;
            txtWon.Text = "Games won:  " + numWins;
            txtHits.Text = "Number of hits:  " + numHits;


        }

        /// <summary>
        /// Deals one card to the player, optionally posts a random dealer remark, shows the card in
        /// the next free slot, and settles the round if the player reaches 21 or busts.
        /// </summary>
        private void cmdHit_Click(object sender, RoutedEventArgs e)
        {
            // Each click counts as a hit whether or not the dealer speaks.
            numHits += 1;
            Random r1 = new Random();
            int textOption = 0;

            // Next(0, 11) returns 0 to 10, so every numbered remark below can be picked.
            textOption = r1.Next(0, 11);

            // The dealer remarks only while "Dealer talks during the game" is checked.
            if (checkBox1.IsChecked == true)
            if (textOption == 0)//^_^
            {
                // Options 0, 1, 5, 8 and 10 add one wink, option 2 adds two, and options 3, 4, 6,
                // 7 and 9 add none.
                txtDealer.Text = "^_^";
                numWinks += 1;
            }
            else if (textOption == 0)//^_^
            {
                txtDealer.Text = "That was a great move!  ^_^";
                numWinks += 1;
            }
            else if (textOption == 1)//^_^ hehe
            {
                txtDealer.Text = "^_^ hehe";
                numWinks += 1;
            }
            else if (textOption == 2)//^_^ ^_^
            {
                txtDealer.Text = "^_^ ^_^";
                numWinks += 1;               //<-- DOUBLE WINK
                numWinks += 1;
            }
            else if (textOption == 3)//very bad
            {
                txtDealer.Text = "Wow that really sucked!";
            }
            else if (textOption == 4)//blah
            {
                txtDealer.Text = "Come on you can do better than that.";
            }
            else if (textOption == 5)//be careful you dont want to lose to me   ^_^
            {
                txtDealer.Text = "Be careful, you dont want to lose to me.  ^_^";
                numWinks += 1;
            }
            else if (textOption == 6)
            {
                txtDealer.Text = "Oh my gosh!";
            }
            else if (textOption == 7)
            {
                txtDealer.Text = "I wouldnt have done that.";
            }
            else if (textOption == 8)
            {
                txtDealer.Text = "Good job! ^_^";
                numWinks += 1;
            }
            else if (textOption == 9)
            {
                txtDealer.Text = "The security camera is watching you.";
            }
            else//10
            {
                txtDealer.Text = "Want to go out with me after this?  ^_^";
                numWinks += 1;
            }


            // The draw always takes the top of the shared pile. Because the hit button is disabled
            // at five cards, at most three hits happen per round.
            PLAYERDECK.Add(DECK[0]);
            DECK.RemoveAt(0);
            numPlayerCardsPlayed += 1;


            if (numPlayerCardsPlayed == 5)
                cmdHit.IsEnabled = false;

            String imgHelp = "";

            // The new card is at index numPlayerCardsPlayed - 1 because the count was already
            // incremented; the third card is at index 2.
            if (PLAYERDECK[numPlayerCardsPlayed - 1].ToString() == "1")
                imgHelp = "component/clubsa.png";
            else if (PLAYERDECK[numPlayerCardsPlayed - 1].ToString() == "11")
                imgHelp = "component/clubsj.png";
            else if (PLAYERDECK[numPlayerCardsPlayed - 1].ToString() == "12")
                imgHelp = "component/clubsj.png";
            else if (PLAYERDECK[numPlayerCardsPlayed - 1].ToString() == "13")
                imgHelp = "component/clubsj.png";
            else
                imgHelp = "component/clubs" + PLAYERDECK[numPlayerCardsPlayed - 1].ToString() + ".png";


            BitmapImage bi = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));

            // Counts 3 and 4 go to slots 3 and 4. Any other count, which here can only be 5, goes
            // to slot 5.
            if (numPlayerCardsPlayed == 3)
                imgPlayerCard3.Source = bi;
            else if (numPlayerCardsPlayed == 4)
                imgPlayerCard4.Source = bi;
            else
                imgPlayerCard5.Source = bi;


            // A hand counts as 21 if either way of scoring aces gives 21. For ace, 5, 5 the
            // aces-as-eleven total is 21, so the player wins.
            if ((calculatePlayerHandWithAcesEqualToEleven() == 21) || (calculatePlayerHandWithAcesEqualToOne() == 21))
            {
                txtDealer.Text = "You won!  You got 21!";
                cmdHit.IsEnabled = false;
                cmdStand.IsEnabled = false;
                numWins += 1;
            }


            // The bust check uses the aces-as-one total, the lowest possible, so 10, 10, 5 gives
            // 25 and loses while ace, 10, 5 gives 16 and play goes on. This check and the one
            // above cannot both hold, since a 21 on either total keeps the aces-as-one total at 21
            // or less.
            if (calculatePlayerHandWithAcesEqualToOne() > 21)
            {
                txtDealer.Text = "You suck!  You busted!";
                cmdHit.IsEnabled = false;
                cmdStand.IsEnabled = false;
                numLosses += 1;
            }

            // All counters are redrawn so the hit and wink counts update even when the round
            // continues.
            txtNewGames.Text = "New games played:  " + numGames;
            txtWinks.Text = "Number of times the dealer winked at you:  " + numWinks;
            txtLost.Text = "Games lost:  " + numLosses;
            txtWon.Text = "Games won:  " + numWins;
            txtHits.Text = "Number of hits:  " + numHits;

        }



        /// <summary>
        /// Ends the player's turn: disables both buttons, turns the dealer's face-down card over,
        /// and draws dealer cards one at a time, checking the result after each draw.
        /// </summary>
        private void cmdStand_Click(object sender, RoutedEventArgs e)
        {
            cmdHit.IsEnabled = false;
            cmdStand.IsEnabled = false;

            BitmapImage bi;
            String imgHelp = "";

            // The same rank-to-image mapping reveals the hidden first card.
            if (DEALERDECK[0].ToString() == "1")
                imgHelp = "component/clubsa.png";
            else if (DEALERDECK[0].ToString() == "11")
                imgHelp = "component/clubsj.png";
            else if (DEALERDECK[0].ToString() == "12")
                imgHelp = "component/clubsj.png";
            else if (DEALERDECK[0].ToString() == "13")
                imgHelp = "component/clubsj.png";
            else
                imgHelp = "component/clubs" + DEALERDECK[0].ToString() + ".png";

            bi = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));
            imgDealerCard1.Source = bi;

            Boolean endOfGame = false;

            // numCards starts at the two dealt cards, and the dealer always draws at least once
            // before any comparison is made.
            Byte numCards = 2;
            while (endOfGame == false)
            {
                // Each pass moves the top card of the shared pile into the dealer's hand. With the
                // five-card stop below, the loop runs at most three times.
                DEALERDECK.Add(DECK[0]);
                DECK.RemoveAt(0);
                numCards += 1;

                imgHelp = "";

                if (DEALERDECK[numCards - 1].ToString() == "1")
                    imgHelp = "component/clubsa.png";
                else if (DEALERDECK[numCards - 1].ToString() == "11")
                    imgHelp = "component/clubsj.png";
                else if (DEALERDECK[numCards - 1].ToString() == "12")
                    imgHelp = "component/clubsj.png";
                else if (DEALERDECK[numCards - 1].ToString() == "13")
                    imgHelp = "component/clubsj.png";
                else
                    imgHelp = "component/clubs" + DEALERDECK[numCards - 1].ToString() + ".png";

                bi = new BitmapImage(new Uri("/FenteVel;" + imgHelp, UriKind.Relative));

                if (numCards == 3)
                    imgDealerCard3.Source = bi;
                else if (numCards == 4)
                    imgDealerCard4.Source = bi;
                else
                    imgDealerCard5.Source = bi;

                 // The checks run in order: dealer 21, then dealer bust on the aces-as-one total,
                 // then dealer higher, where each hand counts its aces as 11 only while that stays 21 or under.
                 if ((calculateDealerHandWithAcesEqualToEleven() == 21) || (calculateDealerHandWithAcesEqualToOne() == 21))
                {
                    txtDealer.Text = "You lost!  I got 21!";
                    cmdHit.IsEnabled = false;
                    cmdStand.IsEnabled = false;
                    numLosses += 1;
                    endOfGame = true;
                }
                 else if (calculateDealerHandWithAcesEqualToOne() > 21)
                 {
                     txtDealer.Text = "You won!  I busted!";
                     cmdHit.IsEnabled = false;
                     cmdStand.IsEnabled = false;
                     numWins += 1;
                     endOfGame = true;
                 }
                 else if ((calculateDealerHandWithAcesEqualToEleven() <= 21 ? calculateDealerHandWithAcesEqualToEleven() : calculateDealerHandWithAcesEqualToOne()) >
                     (calculatePlayerHandWithAcesEqualToEleven() <= 21 ? calculatePlayerHandWithAcesEqualToEleven() : calculatePlayerHandWithAcesEqualToOne()))
                 {
                     // Each side's score is its aces-as-eleven total if that is 21 or under, and
                     // otherwise its aces-as-one total. Dealer ace, 6, 3 scores 20 and beats
                     // player 10, 9 at 19, while ace, ace, 9 totals 31 as eleven and falls back to
                     // 11. A tie is not greater, so the loop draws again.
                     txtDealer.Text = "You lost!  I got a greater number then you!";
                     cmdHit.IsEnabled = false;
                     cmdStand.IsEnabled = false;
                     numLosses += 1;
                     endOfGame = true;
                 }
                 
                    

                // The fifth card wins for the player only when none of the checks above ended the game.
                if (numCards == 5 && endOfGame == false)
                {
                    txtDealer.Text = "You won!  I ran out of hits so you automatically win!";
                    cmdHit.IsEnabled = false;
                    cmdStand.IsEnabled = false;
                    numWins += 1;
                    endOfGame = true;
                }



            }

            // Only the win and loss counters can change during the dealer's turn, so only those
            // two are redrawn.
            txtLost.Text = "Games lost:  " + numLosses;
            txtWon.Text = "Games won:  " + numWins;
        }

        /// <summary>
        /// Shows the first dealer picture, returning early while imgDealer is still null so nothing
        /// is set before the image element exists.
        /// </summary>
        private void radioButton1_Checked(object sender, RoutedEventArgs e)
        {
            if (imgDealer == null)
                return;
            String pic = "component/image46.png";
            BitmapImage b = new BitmapImage(new Uri("/FenteVel;" + pic, UriKind.Relative));
            imgDealer.Source = b;
        }

        /// <summary>
        /// Swaps in the second dealer picture from the assembly resources.
        /// </summary>
        private void radioButton2_Checked(object sender, RoutedEventArgs e)
        {
            String pic = "component/image51.png";
            BitmapImage b = new BitmapImage(new Uri("/FenteVel;" + pic, UriKind.Relative));
            imgDealer.Source = b;
        }

        /// <summary>
        /// Swaps in the third dealer picture from the assembly resources.
        /// </summary>
        private void radioButton3_Checked(object sender, RoutedEventArgs e)
        {
            String pic = "component/Arctic23.png";
            BitmapImage b = new BitmapImage(new Uri("/FenteVel;" + pic, UriKind.Relative));
            imgDealer.Source = b;
        }






        /// <summary>
        /// Totals the player's hand with ranks 11 to 13 worth 10 and every ace worth 11, so ace,
        /// king gives 21 and ace, ace gives 22. Callers fall back to the aces-as-one total when
        /// this passes 21. The sum fits a Byte, since five cards add up to at most 55.
        /// </summary>
        private Byte calculatePlayerHandWithAcesEqualToEleven()
        {
            Byte handValue = 0;

            for (int i = 0; i <= PLAYERDECK.Count - 1; i++)
            {
                if (PLAYERDECK[i] > 10)
                    handValue += 10;
                else if (PLAYERDECK[i] == 1)
                    handValue += 11;
                else
                    handValue += PLAYERDECK[i];
            }

            return handValue;
        }

        /// <summary>
        /// Computes the same total with every ace worth 1, the lowest score a hand can have, so
        /// ace, king gives 11. This is the total used for bust checks.
        /// </summary>
        private Byte calculatePlayerHandWithAcesEqualToOne()
        {
            Byte handValue = 0;

            for (int i = 0; i <= PLAYERDECK.Count - 1; i++)
            {
                if (PLAYERDECK[i] > 10)
                    handValue += 10;
                else if (PLAYERDECK[i] == 1)
                    handValue += 1;
                else
                    handValue += PLAYERDECK[i];
            }

            return handValue;
        }




        /// <summary>
        /// Dealer copy of the aces-as-eleven total, reading DEALERDECK instead of PLAYERDECK.
        /// </summary>
        private Byte calculateDealerHandWithAcesEqualToEleven()
        {
            Byte handValue = 0;

            for (int i = 0; i <= DEALERDECK.Count - 1; i++)
            {
                if (DEALERDECK[i] > 10)
                    handValue += 10;
                else if (DEALERDECK[i] == 1)
                    handValue += 11;
                else
                    handValue += DEALERDECK[i];
            }

            return handValue;
        }

        /// <summary>
        /// Dealer copy of the aces-as-one total, which the stand handler uses for the dealer's bust
        /// check.
        /// </summary>
        private Byte calculateDealerHandWithAcesEqualToOne()
        {
            Byte handValue = 0;

            for (int i = 0; i <= DEALERDECK.Count - 1; i++)
            {
                if (DEALERDECK[i] > 10)
                    handValue += 10;
                else if (DEALERDECK[i] == 1)
                    handValue += 1;
                else
                    handValue += DEALERDECK[i];
            }

            return handValue;
        }



    }
}
