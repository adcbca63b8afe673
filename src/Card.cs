/*
 * Plain data holder for one playing card: an integer value, a one-character suit, a dealt flag
 * that starts false, and a readable text form.
 */
using System;
using Indy.Sockets;
using System.Windows.Forms;

namespace TCPtest
{
    class Card
    {

        public int value;
        public char suit;

        public bool dealt;

        public Card()
        {}

        public Card(int v, char s)
        {
            value = v;
            suit = s;
            dealt = false;
        }

        public int getValue()
        {
            return value;
        }

        /// <summary>
        /// Produces "value of suit", e.g. value 7 and suit 'S' give "7 of S".
        /// </summary>
        public override String ToString()
        {
            String rr = "";
            rr += value.ToString();
            rr += " of ";
            rr += suit.ToString();
            return rr;
        }

    }
}
