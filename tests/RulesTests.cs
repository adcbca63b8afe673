/*
 * Checks Deck and Hand directly, with no sockets or forms.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TCPtest.Tests
{
    public class RulesTests
    {
        [Fact]
        public void DeckDealsEachOfItsFiftyTwoCardsOnceAcrossAShuffle()
        {
            Deck d = new Deck();
            List<Card> dealt = new List<Card>();
            for (int i = 0; i < 52; i++)
            {
                // Shuffling partway through checks that the 20 dealt cards stay out of play.
                if (i == 20)
                {
                    d.shuffle();
                }
                dealt.Add(d.deal());
                // Each undealt card's text holds " of " once, so the piece count minus one is the
                // number of undealt cards, which falls from 51 to 0.
                Assert.Equal(51 - i, d.ToString().Split(new[] { " of " }, 0).Length - 1);
            }

            Assert.Null(d.deal());
            Assert.Equal(52, dealt.Distinct().Count());
            Assert.All(dealt, c => Assert.InRange(c.value, 1, 10));
            // Jack, queen, king and ten in four suits give 16 cards worth 10.
            Assert.Equal(16, dealt.Count(c => c.value == 10));
            Assert.All(dealt.GroupBy(c => c.suit), s => Assert.Equal(13, s.Count()));
        }

        [Fact]
        public void HandSumsItsCardsAndIsBustOverTwentyOne()
        {
            Hand h = new Hand();
            h.acceptCard(new Card(10, 'H'));
            h.acceptCard(new Card(1, 'S'));
            h.acceptCard(new Card(10, 'D'));
            Assert.Equal(21, h.sum);
            Assert.False(h.isBust());

            // The ace counts as 1 here, so 21 becomes 22 and the hand is bust.
            h.acceptCard(new Card(1, 'C'));
            Assert.Equal(22, h.getSum());
            Assert.True(h.isBust());
        }
    }
}
